/// <summary>
/// Settings of the bullet-follow camera: its distance from what it looks at, and whether it already
/// took a moving vehicle as its target this scene.
/// </summary>
public static class AP_BulletFollowPreset
{
    public static bool alreadySetMovingTarget;
    public static float camHitActionDistance = 2f;
}
