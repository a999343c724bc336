/// <summary>
/// An armed enemy of a war scene; its spawn lists it in GameController.lstEnemyWar.
/// </summary>
public class EnemyWar : EnemyA
{
}
