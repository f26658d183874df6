/*
 * Drives a companion pet that follows its owning player, picks the nearest object tagged "Enemy"
 * and either casts its first skill or fires a networked projectile at it. Start sets up animations
 * and waits a second. If the followed player belongs to the local client, it derives stats through
 * GetSkill and schedules the RetrieattrLevel experience tick and, outside the zhucheng map type,
 * Openr. It then loops forever, running Attack when CanSeeTarget reports 2 and the owner is not
 * dead, and Idle otherwise. Both restart Findway to walk the NavMeshAgent beside the owner, and
 * cooldowns are stored as Time.time stamps.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityScript.Lang;

[Serializable]
public class SoulPetAI : MonoBehaviour {
    public NavMeshAgent agent;
    public RealSoul Soul = new RealSoul();
    /// <summary>
    /// targetp is the nearest enemy and is replaced on every CanSeeTarget call; targetm is the
    /// player the pet follows, set through Settargetm or found by findtargetm.
    /// </summary>
    public Transform targetp, targetm;
    public int targetID, attackRange = 16;
    Animation anim_;
    Vector3 offset;
    /// <summary>
    /// Time.time of the last shot and the last skill cast; both start at zero, so the first attack
    /// waits only until game time passes the delay.
    /// </summary>
    float lastatktime, lastskltime;
    public float delayAttackTime = 2.5f;

    public int damage = 10;
    public bool beattack;

    PhotonView photonView;
    public float Movespeed = 1f;
    /// <summary>
    /// Base agent speed captured in Start; every later speed change multiplies it, so Movespeed and
    /// the catch-up factor of 2 stay relative to it.
    /// </summary>
    float Starspeed;
    private Damagestype Damagetype;
    PlayerStatus players;
    SoulPetSkill Soulskill;
    public int Level = 1, Maxmana;
    public int mana;
    int SoulHangUpExp;
    int[] intSoulPlus;
    GameObject fxobject;
    /// <summary>
    /// mideffect and endeffect are set by GetSkill and handed to every projectile in Shoot.
    /// </summary>
    int staeffect, mideffect, endeffect;

    int PlayerID;
    Vector3 shootDirection;

    // Use this for initialization
    public virtual IEnumerator Start() {
        photonView = (PhotonView)GetComponent(typeof(PhotonView));
        if (UIControl.mapType != MapType.zhucheng)
            fxobject = (GameObject)Resources.Load("BulletObject1", typeof(GameObject));
        anim_ = GetComponentInChildren<Animation>();
        anim_.wrapMode = WrapMode.Loop;
        // Run and idle go on a lower layer than the attack clips, so a one-shot attack plays over
        // them instead of being blended away.
        anim_["run"].layer = -2;
        anim_["idle"].layer = -2;
        anim_["attackb1"].wrapMode = WrapMode.Once;
        anim_["attacke1"].wrapMode = WrapMode.Once;
        anim_.Stop();
        anim_.CrossFade("idle");
        Starspeed = agent.speed;

        // The next line reads targetm's PlayerStatus without a null check, so the owner must be
        // assigned within this second.
        yield return new WaitForSeconds(1);

        // Only the owner's client derives stats and runs the experience and ring timers; other
        // clients go straight to the behaviour loop.
        if (PlayerUtil.isMine(((PlayerStatus)targetm.GetComponent(typeof(PlayerStatus))).instanceID)) {
            players = (PlayerStatus)targetm.GetComponent(typeof(PlayerStatus));
            targetID = players.instanceID;
            PlayerID = targetID;
            SendMessage("SetPlayerID", PlayerID, SendMessageOptions.DontRequireReceiver);
            SendMessage("findtargetm", targetID);

            GetSkill(Soul.level, Soul.quality, Soul.attr, Soul.skillLevel);
            yield return null;
            yield return null;
            
            // First tick after 2 s, then every 10 s, and each tick adds 10 to the stored counter.
            // If SoulHangUpTime1 were 5 (threshold 300), the 32nd tick reads 310 and grants
            // experience, about 312 s in.
            InvokeRepeating("RetrieattrLevel", 2, 10);
            if (UIControl.mapType != MapType.zhucheng)
                InvokeRepeating("Openr", 1, 15);
        }

        yield return null;
        bool canAttack = false;
        while (true) {
            // Reset every pass; the pet holds back only when the owner's PlayerStatus reports
            // dead.
            canAttack = true;

            // In the zhucheng map type the pet never attacks, it only idles and follows.
            if(UIControl.mapType != MapType.zhucheng && CanSeeTarget() == 2) {
                if (targetm != null) {
                    if (players == null)
                        players = (PlayerStatus)targetm.GetComponent(typeof(PlayerStatus));
                    if (players != null)
                        if (players.dead) canAttack = false; else canAttack = true;
                }

                if (canAttack)
                    yield return StartCoroutine("Attack");
                else yield return StartCoroutine(Idle());
            } else yield return StartCoroutine(Idle());

        }

    }

    public virtual void Settargetm(Transform target) {
        targetm = target;
    }

    public virtual void RetrieattrLevel() {
        // The soul stops gaining while its level is above the player's level.
        if(UnityBuiltins.parseInt(players.Level)<Soul.level) return;

		// An empty column is seeded with "0" so the parse below succeeds.
		if(InventoryControl.yt.Rows[0]["SoulHangUpExp"].YuanColumnText==string.Empty)
			InventoryControl.yt.Rows[0]["SoulHangUpExp"].YuanColumnText = "0";
		// The threshold test below uses the value read here, before the +10 written on the next
		// line.
		SoulHangUpExp = UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["SoulHangUpExp"].YuanColumnText);
        InventoryControl.yt.Rows[0]["SoulHangUpExp"].YuanColumnText = UnityBuiltins.parseInt(SoulHangUpExp + 10).ToString();
        int i = Soul.quality ;
        // The four branches differ only in which SoulHangUpTimeN and SoulHangUpExpN keys they
        // read; any quality outside 1 to 4 never gains hang-up experience.
        switch (i) {
            case 1:
			    if (SoulHangUpExp > BtnGameManager.dicClientParms["SoulHangUpTime1"] * 60) {
                    // SoulAddExp returns quality, level and attrLevel at indexes 0, 1 and 2, in
                    // the order the assignments below rely on.
                    intSoulPlus = AllManage.AllMge.SoulAddExp(Soul.quality, Soul.level, Soul.attrLevel, BtnGameManager.dicClientParms["SoulHangUpExp1"]);
                    // Called before the assignments so the tips compare new values against the old
                    // ones.
                    ShowSoulUpTips(intSoulPlus, Soul.level, Soul.quality, Soul.attrLevel);
                    Soul.level = intSoulPlus[1];
                    Soul.quality = intSoulPlus[0];
                    Soul.attrLevel = intSoulPlus[2];
                    // After a grant the counter restarts at zero and UpdateSoulPet is told about
                    // the new soul values.
                    InventoryControl.yt.Rows[0]["SoulHangUpExp"].YuanColumnText = "0";
                    AllManage.InvclStatic.UpdateSoulPet();
                }
                break;
		    case 2:
			    if (SoulHangUpExp > BtnGameManager.dicClientParms["SoulHangUpTime2"]*60) {
                    intSoulPlus = AllManage.AllMge.SoulAddExp(Soul.quality, Soul.level, Soul.attrLevel, BtnGameManager.dicClientParms["SoulHangUpExp2"]);
                    ShowSoulUpTips(intSoulPlus, Soul.level, Soul.quality, Soul.attrLevel);
                    Soul.level = intSoulPlus[1];
                    Soul.quality = intSoulPlus[0];
                    Soul.attrLevel = intSoulPlus[2];
                    InventoryControl.yt.Rows[0]["SoulHangUpExp"].YuanColumnText = "0";
                    AllManage.InvclStatic.UpdateSoulPet();
                }
                break;
		    case 3:
			    if (SoulHangUpExp > BtnGameManager.dicClientParms["SoulHangUpTime3"]*60) {
                    intSoulPlus = AllManage.AllMge.SoulAddExp(Soul.quality, Soul.level, Soul.attrLevel, BtnGameManager.dicClientParms["SoulHangUpExp3"]);
                    ShowSoulUpTips(intSoulPlus, Soul.level, Soul.quality, Soul.attrLevel);
                    Soul.level = intSoulPlus[1];
                    Soul.quality = intSoulPlus[0];
                    Soul.attrLevel = intSoulPlus[2];
                    InventoryControl.yt.Rows[0]["SoulHangUpExp"].YuanColumnText = "0";
                    AllManage.InvclStatic.UpdateSoulPet();
                }
                break;
		    case 4:
			    if (SoulHangUpExp > BtnGameManager.dicClientParms["SoulHangUpTime4"]*60) {
                    intSoulPlus = AllManage.AllMge.SoulAddExp(Soul.quality, Soul.level, Soul.attrLevel, BtnGameManager.dicClientParms["SoulHangUpExp4"]);
                    ShowSoulUpTips(intSoulPlus, Soul.level, Soul.quality, Soul.attrLevel);
                    Soul.level = intSoulPlus[1];
                    Soul.quality = intSoulPlus[0];
                    Soul.attrLevel = intSoulPlus[2];
                    InventoryControl.yt.Rows[0]["SoulHangUpExp"].YuanColumnText = "0";
                    AllManage.InvclStatic.UpdateSoulPet();
                    
				}
			break;
		}
		
    }


    /// <summary>
    /// Each tip shows only a gain; the sExp parameter receives attrLevel. A level gain also starts
    /// the level display when AllManage.SoulCLStatic is present.
    /// </summary>
    public virtual void ShowSoulUpTips(int[] ints, int sLevel, int sQual, int sExp) {
        if (ints[0] > sQual) StartCoroutine(AllManage.AllMge.TipsUpQual(ints[0] - sQual, transform));
        if (ints[1] > sLevel) { AllManage.AllMge.TipsUpLevel(ints[1] - sLevel, transform); if (AllManage.SoulCLStatic) StartCoroutine(AllManage.SoulCLStatic.UpShowLevel()); }
        if (ints[2] > sExp) StartCoroutine(AllManage.AllMge.TipsUpExp(ints[2] - sExp));
    }

    /// <summary>
    /// 在场景获取信息
    /// </summary>
    public virtual void GetSkill(int Lv, int Mlv, int ProID, int skilllevel) {
        Soulskill = (SoulPetSkill)GetComponent(typeof(SoulPetSkill));
        Level = Lv;
        // With Lv 10 and Mlv 2, Maxmana = 20 + 120 + 120 = 260, damage = 120 and delayAttackTime =
        // 4 - 1 = 3 s; at Mlv 8 the delay reaches zero.
        Maxmana = Lv * 2 + Lv * 6 * Mlv + 120;
        mana = Maxmana;
        damage = Lv * 6 * Mlv;
        delayAttackTime = 4 - Mlv * 0.5F;
        Soulskill.ReadyPetSkill(ProID);
        mideffect = 132;

        // A ProID outside 1 to 5 leaves endeffect and Damagetype as they were, which on a first
        // call is zero and the enum's zero value.
        switch (ProID) {
          
            case 1:
                endeffect = 59;
                Damagetype = Damagestype.FireDamage;
                break;
            case 2:
                endeffect = 58;
                Damagetype = Damagestype.IceDamage;
                break;
            case 3:
                endeffect = 75;
                Damagetype = Damagestype.PoisonDamage;
                break;
            case 4:
                endeffect = 76;
                Damagetype = Damagestype.DarkFamage;
                break;
            case 5:
                endeffect = 3;
                Damagetype=Damagestype.PhysicalBlunt;
                break;
        }
    }

    public virtual void Openr() {
        // Runs every 15 s, but only souls of quality 4 or higher open the ring.
        if (Soul.quality > 3)
            StartCoroutine(Soulskill.OpenRing(1));
    }

    /// <summary>
    ///自动寻找敌人
    /// </summary>
    IEnumerator Timer(float ttime) {
        // Waits up to about ttime seconds in 0.2 s steps and ends early once beattack is set or
        // CanSeeTarget stops returning 0.
        while (ttime >= 0 && (!beattack && CanSeeTarget() == 0)) {
            yield return new WaitForSeconds(0.2f); ttime -= 0.2f;
        }

    }
    /// <summary>
    /// 是否看到目标
    /// </summary>
    public virtual int CanSeeTarget() {
        // Returns only 0 or 2 and refreshes targetp as a side effect, so each call re-picks the
        // nearest enemy.
        targetp = FindClosestEnemy();
        if (!targetp) return 0;
        float aa = Vector3.Distance(transform.position, targetp.position);
        if (aa > attackRange) return 0;
        RaycastHit hit = new RaycastHit();
        // Both ends are raised 3 units. The result is 2 only when the linecast hits some collider,
        // whichever it is; a clear line gives 0.
        if (!Physics.Linecast(new Vector3(transform.position.x, transform.position.y + 3, transform.position.z), new Vector3(targetp.position.x, targetp.position.y + 3, targetp.position.z), out hit))
            return 0;
        return 2;
    }
    /// <summary>
    /// 待机状态
    /// </summary>
    public virtual IEnumerator Idle() {
        // Restores normal speed after the double-speed catch-up in Attack.
        agent.speed = Movespeed * Starspeed;
        if(UIControl.mapType != MapType.zhucheng)
        yield return StartCoroutine("Timer", 1); else  yield return new WaitForSeconds(2);
        // When beattack is set, the follow step is skipped.
        if (beattack) yield break;
        while (targetm == null) yield return null;
        // StopCoroutine by name only works because Findway is always started by name, and it keeps
        // a single path loop running.
        StopCoroutine("Findway");
        StartCoroutine("Findway", targetm.position + targetm.right);
        
        // Beyond attackRange + 10 (26 units by default) the pet jumps next to the owner. Disabling
        // the agent first keeps it from overriding the move and makes the just-started Findway
        // skip its destination and exit.
        if ((transform.position - targetm.position).magnitude > attackRange + 10) {
            agent.enabled = false;
            transform.position = targetm.position + targetm.right;
        }
    }

    /// <summary>
    /// 战斗状态
    /// </summary>
    public virtual IEnumerator Attack() {
        agent.speed = Movespeed * Starspeed;
        // Random.Range over ints returns 3 to 6, so 30 to 60 percent is cut: damage 120 gives 84,
        // 72, 60 or 48.
        float damageT = (float)damage - (float)damage * 0.1f * UnityEngine.Random.Range(3, 7);
        if (!targetp) yield break;
        offset = transform.position - targetp.position;
        if (!(offset.magnitude >= attackRange)) {
            anim_.CrossFade("idle");
            agent.enabled = false;
            float angle = 180;
            // Turns at 200 degrees per second, two frames per step, until within 5 degrees or the
            // target disappears.
            while (!(angle <= 5) && targetp) { angle = Mathf.Abs(RotateTowardsPosition(targetp.position, 200)); yield return null; yield return null; }
            // The skill wins when the local owner's soul has quality above 2, its cooldown has
            // passed and mana covers the cost. Otherwise a shot needs quality above 1 and
            // delayAttackTime to have passed, so quality 1 pets never fire.
            if (PlayerUtil.isMine(targetID) && Soul.quality > 2 && !(Time.time <= Soulskill.SkillP[0].CoolDown + lastskltime) && Soulskill.SkillP[0].Cost <= mana) {
                yield return StartCoroutine("SoulSK");
            } else
                if (PlayerUtil.isMine(targetID) && Soul.quality > 1 && !(Time.time <= delayAttackTime + lastatktime))
                    yield return StartCoroutine("Shoot", (int)damageT);
        }

        if (!targetp) yield break;

        // If the owner is out of range, the pet runs back at double speed for 2 s and then clears
        // beattack.
        if ((transform.position - targetm.position).magnitude > attackRange) {
            agent.speed = 2 * Starspeed;
            StopCoroutine("Findway");
            StartCoroutine("Findway", targetm.position + targetm.right);
            yield return new WaitForSeconds(2);
            beattack = false;
            yield break;
        }
        yield break;
    }


    public virtual IEnumerator SoulSK() {
        // The cooldown counts from the start of the cast, while mana is deducted only 0.5 s later.
        lastskltime = Time.time;
        StartCoroutine(Soulskill.Skill(0));
        yield return new WaitForSeconds(0.5f);
        mana -= Soulskill.SkillP[0].Cost;
    }

    public virtual IEnumerator Shoot(int damageT) {
        SendMessage("SyncAnimation", "attackb1");
        ServerRequest.syncAct(targetID, CommonDefine.ACT_SoulSyncAnimation, "attackb1");
        yield return new WaitForSeconds(0.3f);
        // The projectile spawns 2 units up and 2 units ahead of the pet, 0.3 s after the synced
        // attack animation starts.
        shootDirection = transform.position + transform.up * 2 + transform.forward * 2;

        //射击显示效果     

        GameObject cc = PhotonNetwork.Instantiate(fxobject.name, shootDirection, transform.rotation, 0);

        // The projectile aims 20 units past the enemy along the pet's facing, or 40 units straight
        // ahead with no enemy, and carries this pet's owner ID, element, level, effects and rolled
        // damage.
        Bulletobject skillobject = (Bulletobject)cc.GetComponent(typeof(Bulletobject));
        //如果有敌人目标 则朝向目标前方 如果没有则朝本身的前方
        if(targetp)
            skillobject.targetp = targetp.position + transform.up * 2 + transform.forward * 20;
        else
            skillobject.targetp = transform.position + transform.up * 2 + transform.forward * 40;
        skillobject.PlayerID = PlayerID;
        skillobject.Damagetype = (int)Damagetype;


        skillobject.attackerLV = Level;
        skillobject.mideffectID = mideffect;
        skillobject.endeffectID = endeffect;
        skillobject.damage = damageT;
        skillobject.Enemytag = "Enemy";

        yield return new WaitForSeconds(0.7f);

        // Set after the full second of the shot, so delayAttackTime counts from its end.
        lastatktime = Time.time;
    }

    /// <summary>
    /// 射击
    /// </summary>
    public virtual void RPCShoot(string[] strs) {
        // strs[0] is the prefab name and strs[1] to strs[3] are the spawn coordinates.
        GameObject cc = PhotonNetwork.Instantiate(strs[0], new Vector3(UnityBuiltins.parseFloat(strs[1]), UnityBuiltins.parseFloat(strs[2]), UnityBuiltins.parseFloat(strs[3])), transform.rotation, 0);

    }

    /// <summary>
    /// 路径搜寻
    /// </summary>
    public virtual IEnumerator Findway(Vector3 targetPosition) {
        // Enables the agent and waits a frame; if something disables it in that frame, as Idle's
        // teleport does, no destination is set and the loop never runs.
        System.Boolean enabl = true;
        agent.enabled = true;
        yield return null;

        if (agent.enabled == enabl) {
            agent.Resume();
            agent.destination = targetPosition;
        }
        // This runs until something else disables the agent, for example an attack or a teleport,
        // or the next Idle or Attack stops it to start its own.
        // The blend updates every few frames.
        while (agent.enabled == enabl) {
            // UpdateAnimationBlend takes three frames plus the one below, so run or idle is
            // re-chosen every fourth frame while the agent stays enabled.
            yield return StartCoroutine("UpdateAnimationBlend");

            yield return null;
        }

    }

    IEnumerator UpdateAnimationBlend() {
        Vector3 velocityXZ = new Vector3(agent.velocity.x, 0, agent.velocity.z);
        // Only horizontal velocity counts, so vertical movement on slopes does not trigger the run
        // clip.
        float speed = velocityXZ.magnitude;
        //这里是确定播放哪个动作
        if (speed > 0.1f) anim_.CrossFade("run");
        else anim_.CrossFade("idle");
        yield return null;
        yield return null;
        yield return null;
    }


    private float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed) {
        // Atan2 of the local x and z gives a signed yaw, positive to the right. At 200 degrees per
        // second and 60 fps each step turns at most about 3.3 degrees, but the unclamped angle is
        // returned so the caller keeps looping until facing the target.
        Vector3 relative = transform.InverseTransformPoint(targetPos);
        float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;

        float maxRotation = rotateSpeed * Time.deltaTime;
        float clampedAngle = Mathf.Clamp(angle, -maxRotation, maxRotation);

        transform.Rotate(0, clampedAngle, 0);

        return angle;
    }

    /// <summary>
    /// Linear scan of every "Enemy" object, comparing squared distances, which keeps the same order
    /// without square roots; returns null when there are none.
    /// </summary>
    private Transform FindClosestEnemy() {
        GameObject[] gos = null;

        gos = GameObject.FindGameObjectsWithTag("Enemy");

        GameObject closest = null;
        float distance = Mathf.Infinity;
        foreach (GameObject go in gos) {
            var diff = (go.transform.position - transform.position);
            var curDistance = diff.sqrMagnitude;
            if (curDistance < distance) {
                closest = go;
                distance = curDistance;
            }
        }
        if (!closest) {
            return null;
        }
        return closest.transform;

    }

    [RPC]
    public virtual void PlayEffect(int i) {
        // Spawns pooled effect i at this pet's transform.
        AllResources.EffectGamepoolStatic.SpawnEffect(i, transform);
    }

    [RPC]
    public virtual void SyncAnimation(string str) {
        anim_.CrossFade(str);
    }


    /// <summary>
    /// 寻找指定ID玩家
    /// </summary>
    [RPC]
    public virtual IEnumerator findtargetm(int ID) {
        // Polls every frame until ObjectFinder resolves the ID, with no timeout.
        while (targetm == null) {
            GameObject trans = null;
            trans = ObjectFinder.FindTargetGameObject(ID);
            if (trans != null)
                targetm = trans.transform;
            yield return null;
        }
    }
}
