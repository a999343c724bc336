using System.Collections.Generic;

/// <summary>
/// Difficulty settings. The instance members come from Stuffs.levelSettings, the entry GSet picks by
/// the scene's difficulty; the statics are plain shared values with fixed defaults.
/// </summary>
[System.Serializable]
public class LevelSettings
{
	public static float bagAppearChance = 0.3f;
	public static float enemyC_laserLimitRange = 0.8f;
	public static float DecayDuration = 10f;
	public static float ParticleLifeTime = 5f;
	public static float ParticleParticleFlowLifeTime = 5f;
	// Indexed by SceneData.eHitPointLevel / playerHitPointLevel.
	public static List<int> lstLevelEnemyHitPoints = new List<int> { 10, 20, 30, 40, 50 };
	public static List<int> lstLevelPlayerHitPoints = new List<int> { 100, 150, 200, 250, 300 };
	public static float bombRange = 5f;
	public static float DeadBodyLifeTime = 20f;
	public static float runSpeed = 4f, walkSpeed = 1.5f, injuredSpeed = 1f;
	// actionState -> cumulative chance, ascending: idle 30%, walk 50%, run 20%.
	public static Dictionary<int, float> RandomActionChance = new Dictionary<int, float> {
		{ Human.Humanstate.idle, 0.3f }, { Human.Humanstate.walk, 0.8f }, { Human.Humanstate.runNormal, 1.01f } };
	public static float noticeRange = 10f;
	public static float slowAnimationFactor = 4f;

	public float eAttack_minWaitBetweenDamTime = 2.5f, eAttack_maxWaitBetweenDamTime = 3f;
	public float eAttack_damage = 10f;
	public float ePhone_timeBombExplodeAfterActivated = 5f;
	public float eHolder_attackTime = 15f, e_Holder_attackTime_OnCar = 10f;
}
