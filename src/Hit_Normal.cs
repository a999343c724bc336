/*
 * Bullet hit receiver that adds nothing to its base class behaviour.
 */
using UnityEngine;

public class Hit_Normal : AS_BulletHiter
{



}
