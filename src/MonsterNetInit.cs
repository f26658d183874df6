/*
 * Applies network-synced movement and rotation to a monster. SynMonsterMovement decodes packed
 * integers into a destination and heading; Findwaym steers the NavMeshAgent there and, while it is
 * the latest request, keeps refreshing the animation from agent speed, and smoothrota eases the
 * yaw over 12 frames. SetRemote and the master-switch callback toggle the agent and MonsterAI.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MonsterNetInit : Photon.MonoBehaviour
{
    private MonsterAnimation Animatc;
    private MonsterStatus Status;
    private NavMeshAgent agent;
    private MonsterAI MAI;
    private float usefloat;
    public int FindTimes;
    private float walkAnimationSpeed;
    private float runAnimationSpeed;
    private bool cc;

    public MonsterNetInit()
    {
        // Agent speeds at which the walk and run clips play at normal rate.
        walkAnimationSpeed = 5f;
        runAnimationSpeed = 10f;
        cc = true;
    }

    public virtual void Awake()
    {
        Animatc = (MonsterAnimation)GetComponent(typeof(MonsterAnimation));
        Status = (MonsterStatus)GetComponent(typeof(MonsterStatus));
        agent = GetComponent<NavMeshAgent>();
        MAI = (MonsterAI)GetComponent(typeof(MonsterAI));
    }

    public virtual void SetRemote()
    {
        ((MonsterAI)GetComponent(typeof(MonsterAI))).enabled = true;
        agent.enabled = false;
    }

    public virtual void OnMasterClientSwitched(PhotonPlayer bla)
    {
        ((MonsterAI)GetComponent(typeof(MonsterAI))).enabled = true;
        agent.enabled = true;
    }

    public virtual void SynMonsterspeed(float speeds)
    {
        agent.speed = speeds;
    }

    public virtual void SynMonsterMovement(int[] Syns)
    {
        var nextPos = new Vector3();
        var rotaa = new float();
        // Going through the float field avoids integer division: positions arrive in hundredths
        // and the angle in tenths, so {1234, 50, -250, 900} gives (12.34, 0.5, -2.5) facing 90
        // degrees.
        usefloat = Syns[0];
        nextPos.x = usefloat / 100f;
        usefloat = Syns[1];
        nextPos.y = usefloat / 100f;
        usefloat = Syns[2];
        nextPos.z = usefloat / 100f;
        usefloat = Syns[3];
        rotaa = usefloat / 10f;
        StartCoroutine(Findwaym(nextPos));
        if (Math.Abs(Mathf.DeltaAngle(transform.eulerAngles.y, rotaa)) > 1) StartCoroutine(smoothrota(rotaa));
    }

    public virtual void SyncRot(float rota)
    {
        if (Math.Abs(Mathf.DeltaAngle(transform.eulerAngles.y, rota)) > 1) StartCoroutine(smoothrota(rota));
    }

    public virtual void SyncRotation(float rota)
    {
        if (Math.Abs(Mathf.DeltaAngle(transform.eulerAngles.y, rota)) > 1) StartCoroutine(smoothrota(rota));
    }

    public virtual IEnumerator smoothrota(float Anglesy)
    {
        int step = 12;
        while (step > 0)
        {
            // Each frame closes deltaTime*8 of the remaining gap, about 13% at 60 fps, so the 12
            // steps can end short of the target angle.
            var a = Mathf.LerpAngle(transform.eulerAngles.y, Anglesy, Time.deltaTime * 8);
            Vector3 b;
            transform.eulerAngles = b = new Vector3(transform.eulerAngles.x, a, transform.eulerAngles.z);
            step--;
            yield return null;
        }
    }

    public virtual IEnumerator Findwaym(Vector3 targetPosition)
    {
        bool isNavEnabled0 = true;
        agent.enabled = true;
        // The destination is set one frame after the agent is enabled, and is skipped if the
        // monster died in that frame.
        yield return null;
        if ((!Status.dead) && agent.enabled == isNavEnabled0)
        {
            agent.Resume();
            agent.destination = targetPosition;
        }
        // Every call bumps FindTimes and keeps its own copy, so an older loop stops once a newer
        // movement update arrives.
        FindTimes++;
        int myTimes = 0;
        myTimes = FindTimes;
        while ((agent || agent.enabled == isNavEnabled0) && myTimes == FindTimes)
        {
            yield return StartCoroutine("UpdateAnimationBlend");
            yield return null;
            yield return null;
        }
    }

    private IEnumerator UpdateAnimationBlend()
    {
        // cc blocks overlapping runs; while one is in its two-frame wait, further calls return at
        // once.
        if (cc)
        {
            cc = false;
            var velocityXZ = new Vector3(agent.velocity.x, 0, agent.velocity.z);
            var speed = velocityXZ.magnitude;
            // Above walk speed plus 1 the run clip plays scaled to speed, e.g. 8 gives 0.8; above
            // 0.1 walk plays, e.g. 3 gives 0.6.
            if (speed > walkAnimationSpeed + 1)
            {
                Animatc.anim_.CrossFade("run");
                ((AnimationState)Animatc.anim_["run"]).speed = speed / runAnimationSpeed;
            }
            else if (speed > 0.1f)
            {
                Animatc.anim_.CrossFade("walk");
                ((AnimationState)Animatc.anim_["walk"]).speed = speed / walkAnimationSpeed;
            }
            else if (MAI.CurrentAIStatus == E_AIStatus.Battle || MAI.CurrentAIStatus == E_AIStatus.Attack) Animatc.anim_.CrossFade("battle");
            else Animatc.anim_.CrossFade("idle");
            yield return null;
            yield return null;
            cc = true;
        }
    }
}
