/// <summary>
/// A car or helicopter driver: seated at its spawn point with the agent off (Human.SetFirstAnim);
/// when killed it plays the driver's death and its vehicle leaves its circuit (Human.Dead).
/// </summary>
public class EnemyD : EnemyC
{
	public override void SetFirstAnim()
	{
		dieAnimSelect = (int)ActionAnim.driverDead;
		base.SetFirstAnim();
	}
}
