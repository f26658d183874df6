/*
 * Sets up and animates a networked monster skill object. The scopesy RPC picks a base scale (Size)
 * from pp, and picks movement, growth and duration flags from the skill type. The findtargetp RPC
 * fixes the destination, stamps the start time, arms aa and copies skillTime onto the sibling
 * MonsterSkillobject. Update then moves the object toward the target and/or grows its scale, but
 * only after aa is set. scopesy must run before findtargetp, because findtargetp copies whatever
 * skillTime scopesy left.
 */
using System;


[System.Serializable]
public class MonsterSkillNetInit : Photon.MonoBehaviour
{
    private bool Enlarge;
    private bool EnMove;
    /// <summary>
    /// Duration in seconds, used as is if scopesy never runs, and copied into MonsterSkillobject by
    /// findtargetp.
    /// </summary>
    private float skillTime = 0.5f;
    /// <summary>
    /// Time.time at which findtargetp ran, the zero point for the movement lerp.
    /// </summary>
    private float ttr;
    /// <summary>
    /// Set only by findtargetp; Update does nothing until it is true.
    /// </summary>
    private bool aa;
    private float tempscale = 1;
    private UnityEngine.Vector3 targetp;
    private float speed = 1;
    /// <summary>
    /// Upper bound that sizecale must pass before Update stops growing the object.
    /// </summary>
    private float Size = 1;
    /// <summary>
    /// Total growth added by Update, compared against Size.
    /// </summary>
    private float sizecale;
    private UnityEngine.Transform thistransform;


    public virtual void Awake()
    {
        // Cached so Update and the RPCs avoid repeated transform lookups.
        thistransform = transform;
    }


    public virtual void OnPhotonInstantiate(PhotonMessageInfo msg)
    {
        tempscale = thistransform.localScale.x;
        // Only skill types 7 and 9 lower speed, so every other type lerps at the full rate.
        speed = 1;
    }


    [UnityEngine.RPC]
    public virtual void scopesy(int pp, int i, int stime)
    {
        // pp values 0, 1, 2 and 3 give scale 1, 2, 5 and 8; any other value keeps the previous
        // Size and scale.
        var switcher1 = pp;
        if (switcher1 == 0)
        {
            Size = 1;
            thistransform.localScale = new UnityEngine.Vector3(1, 1, 1);
        }
        else
        {
            if (switcher1 == 1)
            {
                Size = 2;
                thistransform.localScale = new UnityEngine.Vector3(2, 2, 2);
            }
            else
            {
                if (switcher1 == 2)
                {
                    Size = 5;
                    thistransform.localScale = new UnityEngine.Vector3(5, 5, 5);
                }
                else
                {
                    if (switcher1 == 3)
                    {
                        Size = 8;
                        thistransform.localScale = new UnityEngine.Vector3(8, 8, 8);
                    }
                }
            }
        }

        // Types 3 and 4 shrink the object to 0.1 so Update can grow it back; a type not listed
        // leaves flags and duration unchanged.
        var switcher2 = i;
        if (switcher2 == 0 || switcher2 == 1)
        {
            Enlarge = false;
            EnMove = false;
            skillTime = 0.5f;
        }
        else
        {
            if (switcher2 == 2)
            {
                Enlarge = false;
                EnMove = false;
                skillTime = 1.0f;
            }
            else
            {
                if (switcher2 == 3)
                {
                    Enlarge = true;
                    thistransform.localScale = new UnityEngine.Vector3(0.1f, 0.1f, 0.1f);
                    EnMove = false;
                    skillTime = 0.6f;
                }
                else
                {
                    if (switcher2 == 4)
                    {
                        Enlarge = true;
                        thistransform.localScale = new UnityEngine.Vector3(0.1f, 0.1f, 0.1f);
                        EnMove = false;
                        skillTime = 0.5f;
                    }
                    else
                    {
                        if (switcher2 == 5)
                        {
                            Enlarge = false;
                            EnMove = true;
                            skillTime = 0.8f;
                        }
                        else
                        {
                            if (switcher2 == 6)
                            {
                                Enlarge = false;
                                EnMove = false;
                                skillTime = 30;
                            }
                            else
                            {
                                if (switcher2 == 7)
                                {
                                    Enlarge = false;
                                    EnMove = true;
                                    speed = 0.02f;
                                    skillTime = 10;
                                }
                                else
                                {
                                    if (switcher2 == 8)
                                    {
                                        Enlarge = false;
                                        EnMove = false;
                                        skillTime = 10;
                                    }
                                    else
                                    {
                                        if (switcher2 == 9)
                                        {
                                            Enlarge = false;
                                            EnMove = true;
                                            speed = 0.02f;
                                            skillTime = 10;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // A stime of exactly 500 keeps the per-type duration; any other value is read as
        // milliseconds, e.g. 1200 becomes 1.2 seconds.
        if (stime != 500)
        {
            skillTime = stime * 0.001f;
        }
    }


    [UnityEngine.RPC]
    public virtual void findtargetp(UnityEngine.Vector3 pp)
    {
        // A zero vector means no target was given, so the destination becomes 40 units ahead along
        // the object's forward direction.
        if (pp == UnityEngine.Vector3.zero) targetp = transform.position + transform.forward * 40;
        else targetp = pp;
        ttr = UnityEngine.Time.time;
        aa = true;
        ((MonsterSkillobject) GetComponent(typeof(MonsterSkillobject))).skillTime = skillTime;
    }


    public virtual void Update()
    {
        // The lerp factor grows with elapsed time: 2 seconds at speed 1 gives 0.2 per frame, while
        // speed 0.02 gives 0.004. At speed 1 the factor reaches 1 after 10 seconds and the object
        // lands on the target.
        if (EnMove && aa) thistransform.position = UnityEngine.Vector3.Lerp(thistransform.position, targetp, ((UnityEngine.Time.time - ttr) * 0.1f) * speed);
        // Each axis and sizecale gain 10 per second until sizecale exceeds Size. For Size 5 that
        // takes about 0.5 seconds and ends near scale 5.1, because the shrink to 0.1 came first.
        if (aa && Enlarge && !(sizecale > Size))
        {
            sizecale += 10 * UnityEngine.Time.deltaTime;
            thistransform.localScale = (thistransform.localScale + new UnityEngine.Vector3(10 * UnityEngine.Time.deltaTime, 10 * UnityEngine.Time.deltaTime, 10 * UnityEngine.Time.deltaTime));
        }
    }
}
