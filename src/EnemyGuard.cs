/// <summary>
/// A guard: an armed attacker; it counts in the attackers' numberEnemiesFiring.
/// </summary>
public class EnemyGuard : EnemyA
{
}
