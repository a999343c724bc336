using UnityEngine;

/// <summary>
/// Takes the bullet's hits on one collider. The base impact, kept by Hit_Normal, leaves a ground
/// particle and a sound, and damages a DamManage on RootObject if there is one.
/// </summary>
public class AS_BulletHiter : MonoBehaviour
{
    public GameObject RootObject;
    public GameObject pivotObject;
    public float DamageMult = 1;
    public int Suffix;

    protected DamManage damageManage;

    /// <summary>
    /// The multiplier comes from the tag (Head 3, HumanBody 1, ArmLeg 0.1). An unset root is the
    /// nearest Human above, else the top of the hierarchy.
    /// </summary>
    public void Awake()
    {
        DamageMult = GameController.CheckTagDamage(gameObject.tag);
        if (!RootObject)
        {
            if (GetComponentInParent<Human>())
                RootObject = GetComponentInParent<Human>().gameObject;
            else
                RootObject = transform.root.gameObject;
        }
    }

    /// <summary>
    /// A spawned human gets its Human class after its parts woke, so the manager is looked up here.
    /// </summary>
    void Start()
    {
        SetDamManage();
    }

    public virtual DamManage SetDamManage()
    {
        if (!damageManage)
            damageManage = RootObject.GetComponent<DamManage>();
        return damageManage;
    }

    public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        if (Stuffs.stu.ParticleGround)
        {
            var particle = Instantiate(Stuffs.stu.ParticleGround, hit.point, Quaternion.identity);
            particle.transform.forward = hit.normal;
            Destroy(particle, LevelSettings.ParticleLifeTime);
        }
        AddAudio(hit.point);
        if (SetDamManage())
            damageManage.ApplyDamage(bullet.Damage * DamageMult, bullet.transform.forward * bullet.HitForce, pivotObject ? pivotObject : gameObject,
                Vector3.Distance(bullet.pointShoot, hit.point), Suffix, bullet);
    }

    /// <summary>
    /// A head, a body or an object sound from Stuffs, played from a short-lived object at the point.
    /// </summary>
    public void AddAudio(Vector3 point)
    {
        GameObject sound = new GameObject("SoundHit");
        sound.transform.position = point;
        AS_SoundOnHit hitSound = sound.AddComponent<AS_SoundOnHit>();
        if (gameObject.tag == "Head")
            hitSound.Sounds = Stuffs.stu.HeadShotSounds;
        else if (damageManage)
            hitSound.Sounds = Stuffs.stu.BodySounds;
        else
            hitSound.Sounds = Stuffs.stu.ObjectSounds;
        Destroy(sound, 3);
    }
}
