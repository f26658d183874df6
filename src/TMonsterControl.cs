/// <summary>
/// Drives a defence battle around an object that enemies attack. Start waits for the main character
/// and sets Health to DungeonControl.level * 1000, shown through ShowMonsterHP. It announces the
/// start to the room and then, on timers, points enemies at this object and forwards accumulated
/// damage. After OnStart, Update starts a new wave every 45 seconds through Callattack, with bosses
/// on waves 3, 6 and 9. After wave 9 it polls for remaining MonsterStatus objects and reports
/// completion when none exist. Hits are only summed locally; Health comes back through OnAcceptHP,
/// and reaching zero runs Die.
/// </summary>
[System.Serializable]
public class TMonsterControl : UnityEngine.MonoBehaviour
{
    public MonsterSpawn[] MonsterSp;
    public MonsterSpawn MonsterSpBoss1;
    public MonsterSpawn MonsterSpBoss2;
    private int attacktime;
    private PhotonView photonView;
    private int MaxHealth;
    private ShowMonsterHP ShowLightBallHP;
    private bool IsStarted;
    private float TimeFlage;
    private float ptime;
    public MonsterStatus[] AllMonster;
    public bool alFinish;
    public bool canFinish;
    private float settime;
    private UnityEngine.GameObject[] gos;
    private int pnumber;
    private int damage;
    private int Damagetype;
    public int Health;
    public bool dead;
    public int Damages;
    public UnityEngine.AudioClip hitSound;
    public UnityEngine.AudioClip deadSound;

    public TMonsterControl()
    {
        Health = 10;
    }

    public virtual System.Collections.IEnumerator Start()
    {
        photonView = ((UnityEngine.Component)this).GetComponent<PhotonView>();
        yield return new UnityEngine.WaitForSeconds(5f);
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        // Health is 1000 per dungeon level, so level 3 gives 3000; SetMaxHP then copies this into
        // MaxHealth.
        Health = DungeonControl.level * 1000;
        while (!(bool)((UnityEngine.Object)PlayerStatus.MainCharacter))
        {
            yield return null;
        }
        // Needs the main character first, since the HP display is searched for only after it
        // exists.
        ShowLightBallHP = (ShowMonsterHP)(object)UnityEngine.Object.FindObjectOfType(typeof(ShowMonsterHP));
        SetMaxHP(Health);
        yield return new UnityEngine.WaitForSeconds(5f);
        // The room is told the battle starts with MaxHealth, which SetMaxHP set just above.
        CallStart();
        // Enemies are retargeted every 2 seconds and pending damage is sent every 0.2 seconds,
        // both beginning 5 seconds from now.
        InvokeRepeating("Settarget", 5f, 2f);
        InvokeRepeating("SendDamage", 5f, 0.2f);
    }

    private void Update()
    {
        if (IsStarted)
        {
            // Subtracting 45 instead of resetting keeps the surplus time, so waves stay 45 seconds
            // apart whatever the frame length.
            TimeFlage += UnityEngine.Time.deltaTime;
            if (!(TimeFlage <= 45f))
            {
                attacktime++;
                TimeFlage -= 45f;
                Callattack();
            }
        }
        // Runs only after the final wave has set canFinish, at most every 3 seconds; alFinish
        // makes the finish request go out only once.
        if ((canFinish && (!(UnityEngine.Time.time <= ptime))) && !alFinish)
        {
            ptime = UnityEngine.Time.time + 3f;
            AllMonster = (MonsterStatus[])(object)UnityEngine.Object.FindObjectsOfType(typeof(MonsterStatus));
            // No MonsterStatus left in the scene means every spawned monster is gone.
            if ((Boo.Lang.Runtime.RuntimeServices.op_Equality((System.Array)AllMonster, (System.Array)null)) || (UnityScript.Lang.Extensions.get_length((System.Array)AllMonster) == 0))
            {
                alFinish = true;
                ServerRequest.requestDefneceFinish();
            }
        }
    }

    private void CallStart()
    {
        TMonsterHandler.GetInstance(((UnityEngine.Component)this).gameObject);
        InRoom.GetInRoomInstantiate().DefenceBattleStart(MaxHealth);
    }

    /// <summary>
    /// _TimeFlage is the elapsed battle time as text. For "100", ComputeAttackTime lifts attacktime
    /// from 1 to 3 and leaves TimeFlage at 10, and Callattack starts wave 3 at once.
    /// </summary>
    public virtual void OnStart(string _TimeFlage)
    {
        TMonsterControl tMonsterControl;
        tMonsterControl = this;
        IsStarted = true;
        TimeFlage = UnityScript.Lang.UnityBuiltins.parseFloat(_TimeFlage);
        attacktime = 1;
        tMonsterControl.ComputeAttackTime();
        Callattack();
    }

    /// <summary>
    /// Uses strict greater-than, matching Update, so a time of exactly 45 stays on the current
    /// wave.
    /// </summary>
    private void ComputeAttackTime()
    {
        while (45f < TimeFlage)
        {
            attacktime++;
            TimeFlage -= 45f;
        }
    }

    /// <summary>
    /// MaxHealth comes from the current Health field, so the bar starts full.
    /// </summary>
    private void SetMaxHP(int hp)
    {
        MaxHealth = Health;
        // The display is searched for again if missing, and the update is skipped if it still
        // cannot be found.
        if ((UnityEngine.Object)ShowLightBallHP == (UnityEngine.Object)null)
        {
            ShowLightBallHP = (ShowMonsterHP)(object)UnityEngine.Object.FindObjectOfType(typeof(ShowMonsterHP));
        }
        if ((UnityEngine.Object)ShowLightBallHP != (UnityEngine.Object)null)
        {
            ShowLightBallHP.ShowHaloHp(Health, MaxHealth);
        }
    }

    private void SetHP(int hp)
    {
        Health = hp;
        if ((UnityEngine.Object)ShowLightBallHP == (UnityEngine.Object)null)
        {
            ShowLightBallHP = (ShowMonsterHP)(object)UnityEngine.Object.FindObjectOfType(typeof(ShowMonsterHP));
        }
        if ((UnityEngine.Object)ShowLightBallHP != (UnityEngine.Object)null)
        {
            ShowLightBallHP.ShowHaloHp(Health, MaxHealth);
        }
    }

    /// <summary>
    /// Hits between calls are batched and sent as one total; resetting to 0 stops the same damage
    /// being sent twice.
    /// </summary>
    public virtual void SendDamage()
    {
        if (Damages > 0)
        {
            InRoom.GetInRoomInstantiate().BallApplyDamage(Damages);
            Damages = 0;
        }
    }

    public virtual void Callattack()
    {
        // Waves above 9 do nothing.
        if (attacktime <= 9)
        {
            // Waves 3 and 6 use MonsterSpBoss1, and wave 9 uses MonsterSpBoss2 and enables the
            // finish check. Other waves show the wave number, and every wave up to 9 also runs
            // each regular spawner.
            if ((attacktime == 3) || (attacktime == 6))
            {
                ((UnityEngine.Component)this).SendMessage("showtishi", (object)"Boss即将到来");
                StartCoroutine_Auto(MonsterSpBoss1.CallMonster(attacktime));
            }
            else if (attacktime == 9)
            {
                ((UnityEngine.Component)this).SendMessage("showtishi", (object)"最后一波！");
                StartCoroutine_Auto(MonsterSpBoss2.CallMonster(attacktime));
                canFinish = true;
            }
            else
            {
                ((UnityEngine.Component)this).SendMessage("showtishi", (object)(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("第 ", (object)attacktime), " 波攻击即将开始！")));
                ShowLightBallHP.ShowNumber(attacktime);
            }
            MonsterSpawn monsterSpawn;
            int num;
            num = 0;
            MonsterSpawn[] array;
            array = MonsterSp;
            int length;
            length = ((System.Array)array).Length;
            while (num < length)
            {
                monsterSpawn = array[num];
                StartCoroutine_Auto(monsterSpawn.CallMonster(attacktime));
                num++;
            }
        }
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        // An Enemy touching this object plays effect 133 and is told to target this transform;
        // objects without a Settargetp handler are ignored.
        if (((UnityEngine.Component)other).CompareTag("Enemy") && !(settime >= UnityEngine.Time.time + 3f))
        {
            ((UnityEngine.Component)this).SendMessage("PlayEffect", (object)133);
            settime = UnityEngine.Time.time;
            ((UnityEngine.Component)other).SendMessage("Settargetp", (object)((UnityEngine.Component)this).transform, UnityEngine.SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void Settarget()
    {
        // Every object tagged Enemy is sent Settargetm with this transform; objects lacking the
        // handler are ignored.
        gos = UnityEngine.GameObject.FindGameObjectsWithTag("Enemy");
        UnityEngine.GameObject gameObject;
        int num;
        num = 0;
        UnityEngine.GameObject[] array;
        array = gos;
        int length;
        length = ((System.Array)array).Length;
        while (num < length)
        {
            gameObject = array[num];
            gameObject.SendMessage("Settargetm", (object)((UnityEngine.Component)this).transform, UnityEngine.SendMessageOptions.DontRequireReceiver);
            num++;
        }
    }

    public virtual void AllStop()
    {
        gos = UnityEngine.GameObject.FindGameObjectsWithTag("Enemy");
        UnityEngine.GameObject gameObject;
        int num;
        num = 0;
        UnityEngine.GameObject[] array;
        array = gos;
        int length;
        length = ((System.Array)array).Length;
        while (num < length)
        {
            gameObject = array[num];
            // Uses default SendMessage options, so each Enemy is expected to handle PauseAttack.
            gameObject.SendMessage("PauseAttack", (object)true);
            num++;
        }
    }

    /// <summary>
    /// info[0] goes to pnumber, info[1] is the damage and info[3] the damage type; index 2 is not
    /// read, so the array needs at least four entries.
    /// </summary>
    public virtual void ApplyDamage(int[] info)
    {
        if (dead)
        {
            return;
        }
        pnumber = info[0];
        damage = info[1];
        Damagetype = info[3];
        ((UnityEngine.Component)this).SendMessage("PlayEffect", (object)3);
        // Health is not changed here; the damage waits in Damages until SendDamage reports it.
        Damages += damage;
        // Types up to 5 show the number with font effect 0. Higher types show a critical label
        // with effect 6 and the number with effect 4.
        if (Damagetype <= 5)
        {
            AllResources.FontpoolStatic.SpawnEffect(0, ((UnityEngine.Component)this).transform, Boo.Lang.Runtime.RuntimeServices.op_Addition((object)damage, string.Empty), 2.5f);
        }
        else
        {
            AllResources.FontpoolStatic.SpawnEffect(6, ((UnityEngine.Component)this).transform, "暴击!", 2f);
            AllResources.FontpoolStatic.SpawnEffect(4, ((UnityEngine.Component)this).transform, Boo.Lang.Runtime.RuntimeServices.op_Addition((object)damage, string.Empty), 2.5f);
        }
        ((UnityEngine.Component)this).SendMessage("hitanimation");
        ((UnityEngine.Component)this).SendMessage("PlayAudio", (object)1);
    }

    /// <summary>
    /// Health is replaced by the parsed value. Because Die sets dead, only the first report at or
    /// below zero clamps the bar to 0, plays the death sound and runs Die.
    /// </summary>
    public virtual void OnAcceptHP(string Data)
    {
        TMonsterControl tMonsterControl;
        tMonsterControl = this;
        Health = UnityScript.Lang.UnityBuiltins.parseInt(Data);
        tMonsterControl.SetHP(Health);
        if ((!dead) && Health <= 0)
        {
            tMonsterControl.SetHP(0);
            ((UnityEngine.Component)this).SendMessage("PlayAudio", (object)2);
            ((UnityEngine.Component)this).SendMessage("Die");
        }
    }

    [UnityEngine.RPC]
    public virtual void Die()
    {
        dead = true;
        ((UnityEngine.Component)this).tag = "Ground";
        AllStop();
        // AllStop repeats every 0.2 seconds, so enemies that appear after death are paused too.
        InvokeRepeating("AllStop", 0.2f, 0.2f);
        GameOver();
    }

    public virtual void GameOver()
    {
        // The dialog is given this GameObject and the ReturnLevel method name.
        AllManage.qrStatic.ShowQueRen(((UnityEngine.Component)this).gameObject, "ReturnLevel", "messages001");
    }

    public virtual System.Collections.IEnumerator ReturnLevel()
    {
        Loading.Level = DungeonControl.ReLevel;
        InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
        AllManage.UICLStatic.RemoveAllTeam();
        alljoy.DontJump = true;
        // One frame passes after the team and master-client changes before the Photon room is left
        // and the loading scene started.
        yield return null;
        PhotonNetwork.LeaveRoom();
        InRoom.isMessageQueueRunning = false;
        StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
    }

    [UnityEngine.RPC]
    public virtual void SynHealth(int P)
    {
        Health = P;
    }

    [UnityEngine.RPC]
    public virtual void hitanimation()
    {
        // The hit clip is crossfaded only when an Animation component exists and holds a clip
        // named hit.
        if (((bool)((UnityEngine.Object)((UnityEngine.Component)this).animation)) && (UnityEngine.TrackedReference)((UnityEngine.Component)this).animation["hit"] != (UnityEngine.TrackedReference)null)
        {
            ((UnityEngine.Component)this).animation.CrossFade("hit", 0.1f);
        }
    }

    [UnityEngine.RPC]
    public virtual void PlayEffect(int i)
    {
        AllResources.EffectGamepoolStatic.SpawnEffect(i, ((UnityEngine.Component)this).transform);
    }

    [UnityEngine.RPC]
    public virtual void showtishi(string Str)
    {
        AllManage.tsStatic.ShowBlue(Str);
    }

    [UnityEngine.RPC]
    public virtual void PlayAudio(int i)
    {
        int num;
        num = i;
        // Code 1 plays the hit sound and 2 the death sound, each only if assigned; any other code
        // plays nothing.
        switch (num)
        {
            case 1:
            {
                if ((bool)((UnityEngine.Object)hitSound))
                {
                    ((UnityEngine.Component)this).audio.PlayOneShot(hitSound);
                }
                break;
            }
            case 2:
            {
                if ((bool)((UnityEngine.Object)deadSound))
                {
                    ((UnityEngine.Component)this).audio.PlayOneShot(deadSound);
                }
                break;
            }
        }
    }

    public virtual void Main()
    {
    }
}
