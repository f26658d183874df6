/*
 * Runs a monster spawn point: it asks the server for a monster when a player enters its trigger or
 * a wave is called, then creates the monster locally when the server's reply arrives.
 * OnTriggerEnter and both CallMonster overloads compute hit points with GetMonsterHP and send a
 * comma-joined string of level change, random level, player count and, for waves, a fourth value.
 * OnMonsterSpawnPointHitted and OnCallMonster parse the replies and spawn through MonsterHandler
 * or MainTaskWork, while SpawnWorldBoss spawns directly with no request. The pp, clear,
 * currentEnemy and WaveID fields gate every spawn. A spawn sets the room entry "sp"+viewID to "00"
 * and a kill through TBC or Boss2WasDie sets it to "01". SetMonsterAsID must run before any spawn,
 * because rows1 and MonsterPrefab come only from it.
 */
using UnityEngine;
using System;
using System.Collections;
[System.Serializable]
public class MonsterSpawn : MonoBehaviour
{
    /// <summary>
    /// Supplies the player count and spawn point ID for requests, and tracks which monster IDs this
    /// client has already spawned.
    /// </summary>
    private SpawnPointNetView SPNetView;
    private int MonsterHP;
    /// <summary>
    /// Starts at -1, so the first called wave of 0 or more passes the checks in CallMonster;
    /// OnCallMonster raises it to each accepted reply's attempt value.
    /// </summary>
    private int WaveID = (-1);
    private GameObject MonsterPrefab;
    /// <summary>
    /// Stays true until a monster spawns or the server reports the point inactive; IsAbleToSpawn
    /// returns it, and OnTriggerEnter and the hit and world boss spawn paths require it.
    /// </summary>
    private bool pp = true;
    private GameObject currentEnemy;
    private SphereCollider CurrentCollider;
    /// <summary>
    /// Set when the monster is killed or the point is closed; blocks the hit and world boss spawn
    /// paths, but CallMonster resets it on tower maps.
    /// </summary>
    private bool clear;
    private bool Candel = true;
    public SpawnPointType spType = SpawnPointType.Enemy;
    public string MonsterName;
    public PhotonView photonView;
    public int viewID;
    public ExitGames.Client.Photon.Hashtable RoomSP = new ExitGames.Client.Photon.Hashtable();
    private yuan.YuanMemoryDB.YuanRow rows1;
    private MainTaskWork mtw;
    public MainTask task;
    public ProducedObject produced;
    public bool isTask;
    private int MonsterID;
    public yuan.YuanMemoryDB.YuanRow Taskrows;
    /// <summary>
    /// Whole-second time before which the trigger ignores players; see OnTriggerEnter.
    /// </summary>
    private int pttime;
    public string nowSkillMonsterName = string.Empty;
    public int DotaTeam = 9;
    public int myPosLu;
    public DotTower myTower;
    private GameObject skillMonster;
    public Transform transMonster;
    private DungeonControl dungCL;
    /// <summary>
    /// Set only by LimitMonsterCountTo; when true, OnCallMonster reports each reply to
    /// WorldBossMonsterSpawnControl and may refuse to spawn.
    /// </summary>
    private bool IsLimitCount;
    private WorldBossCallSkull WorldBossMonsterSpawnControl;
    public virtual bool IsAbleToSpawn()
    {
        return pp;
    }

    public virtual bool IsCleared()
    {
        return clear;
    }

    public virtual void SetClear(bool @bool)
    {
        clear = @bool;
    }

    /// <summary>
    /// Needs a PhotonView on the same GameObject, because viewID is read from photonView
    /// unconditionally.
    /// </summary>
    public virtual void Awake()
    {
        if (!((bool)photonView))
        {
            photonView = (PhotonView)gameObject.GetComponent(typeof(PhotonView));
        }
        if (SPNetView == null)
        {
            SPNetView = (SpawnPointNetView)gameObject.GetComponent(typeof(SpawnPointNetView));
        }
        if (CurrentCollider == null)
        {
            CurrentCollider = (SphereCollider)GetComponent(typeof(SphereCollider));
        }
        viewID = photonView.viewID;
    }

    public virtual void Start()
    {
        // The trigger starts at radius 35 and is widened to 60 once a monster spawns.
        CurrentCollider.radius = 35f;
        move();
    }

    /// <summary>
    /// Casts 200 units straight down and snaps the point 0.5 above the hit only when the hit
    /// collider is tagged Ground; otherwise the position is unchanged.
    /// </summary>
    public virtual void move()
    {
        var hit = default(RaycastHit);
        if (Physics.Raycast(transform.position, -Vector3.up, out hit, 200f) && hit.collider.CompareTag("Ground"))
        {
            transform.position = (hit.point + new Vector3(0f, 0.5f, 0f));
        }
    }

    /// <summary>
    /// Stores the data row, name and prefab used by every later spawn; on jingjichang maps it
    /// immediately starts a wave 0 request.
    /// </summary>
    public virtual void SetMonsterAsID(string typeStr, GameObject prefab, string name, yuan.YuanMemoryDB.YuanRow rows)
    {
        rows1 = rows;
        MonsterName = name;
        MonsterPrefab = prefab;
        if (UIControl.mapType == MapType.jingjichang)
        {
            StartCoroutine_Auto(CallMonster(0));
        }
    }

    /// <summary>
    /// Marks this point as a task spawn. Taskrows is looked up by the first four characters of
    /// doneType parsed to an int and back to text, so "0042..." looks up "42". Any exception is
    /// swallowed, and the fields assigned before it stay set.
    /// </summary>
    public virtual void SetTaskObj(MainTask tsk, ProducedObject p)
    {
        try
        {
            mtw = (MainTaskWork)FindObjectOfType(typeof(MainTaskWork));
            produced = p;
            produced.spawnObj = gameObject;
            task = tsk;
            isTask = true;
            Taskrows = AllManage.dungclStatic.GetNMRowAsID(UnityScript.Lang.UnityBuiltins.parseInt(task.doneType.Substring(0, 4))
                .ToString());
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Picks a base value from the monster level, scales it by player count and the ClientParms3
    /// percentage, quadruples it on map level 5, then applies a per-type level formula. Example:
    /// DungeonControl.level 12 and no change gives level 10; monster level 2 gives 700+150=850; one
    /// player at ClientParms3 100 keeps 850; type 0 gives 850*(3480-1000+50)*0.01, about 21505.
    /// </summary>
    public static int GetMonsterHP(int _monsterLevel, int _monsterType, int playernum, int UsedlevelChanged)
    {
        // Floors the effective level at 1.
        var level = DungeonControl.level - 2 + UsedlevelChanged;
        if (level < 1)
        {
            level = 1;
        }
        var num = 0;
        var monsterLevel = _monsterLevel;
        // A monster level outside 0 to 5 leaves num at 0, so the result is 0 for types 0 to 3.
        if (monsterLevel == 0)
        {
            num = 4000;
        }
        else if (monsterLevel == 1)
        {
            num = 2500;
            if (Application.loadedLevelName == "Map200")
            {
                num = 1200;
            }
        }
        else if (monsterLevel == 2)
        {
            if (level <= 20)
            {
                num = 700 + (level * 15);
            }
            else if (level <= 30)
            {
                num = 1200;
            }
            else if (level <= 40)
            {
                num = 1500;
            }
            else
            {
                num = 1800;
            }
            if (Application.loadedLevelName == "Map200")
            {
                num = 800;
            }
        }
        else if (monsterLevel == 3)
        {
            num = 200;
        }
        else if (monsterLevel == 4)
        {
            if (level <= 20)
            {
                num = 100;
            }
            else if (level <= 30)
            {
                num = 120;
            }
            else if (level <= 40)
            {
                num = 130;
            }
            else
            {
                num = 150;
            }
            if (Application.loadedLevelName == "Map200")
            {
                num = 80;
            }
        }
        else if (monsterLevel == 5)
        {
            num = 60;
        }
        // With 0 players or a ClientParms3 of 0, num becomes 0.
        num = (int)(num * (playernum * BtnGameManager.dicClientParms["ClientParms3"] * 0.01f));
        if (DungeonControl.NowMapLevel == 5)
        {
            num *= 4;
        }
        // Types other than 0 to 3 skip the formula and get 100.
        var num2 = 100;
        var monsterType = _monsterType;
        if (monsterType == 0 || monsterType == 1)
        {
            // The level term shrinks as the monster level rises: each monster level step removes
            // 50 per level from the 348 per level.
            num2 = (int)(num * ((level * 348) - (level * _monsterLevel * 50) + 50) * 0.01f);
        }
        else if (monsterType == 2)
        {
            num2 = (int)(num * ((level * 308) - (level * _monsterLevel * 45) + 20) * 0.01f);
        }
        else if (monsterType == 3)
        {
            num2 = (int)(num * ((level * 282) - (level * _monsterLevel * 45) + 20) * 0.01f);
        }
        return num2;
    }

    /// <summary>
    /// Map411 never spawns from the trigger. On Map911 and Map912 only boss points react, and they
    /// spawn locally. Every other map sends a request with wave -1 and the string
    /// "levelChange,randLevel,players".
    /// </summary>
    public virtual void OnTriggerEnter(Collider other)
    {
        if (Application.loadedLevelName == "Map411")
        {
            return;
        }
        if (other.CompareTag("Player") && pp && (pttime <= Time.time) && Application.loadedLevelName != "Map411")
        {
            // Truncation sets the next allowed time: Time.time 12.7 gives 13, so the next entry
            // counts from 13.0.
            pttime = (int)(Time.time + 1);
            // The int Random.Range excludes its maximum, so levelChange is -1 to 1 and randLevel
            // is 0 to 9.
            var levelChange = UnityEngine.Random.Range(-1, 2);
            var randLevel = UnityEngine.Random.Range(0, 10);
            if (Application.loadedLevelName == "Map911")
            {
                if (spType == SpawnPointType.boss1 ||
                    spType == SpawnPointType.boss2)
                {
                    SpawnWorldBoss(true, levelChange, randLevel, SPNetView.GetNumPlayer());
                }
            }
            else if (Application.loadedLevelName == "Map912")
            {
                if (spType == SpawnPointType.boss1 ||
                    spType == SpawnPointType.boss2)
                {
                    SpawnWorldBoss(true, levelChange, randLevel, SPNetView.GetNumPlayer());
                }
            }
            else
            {
                MonsterHP = GetMonsterHP(GetSKInfoInt("MosterLevel", 0, rows1), GetSKInfoInt("MosterType", 0, rows1),
                               SPNetView.GetNumPlayer(), levelChange);
                var str = string.Empty + levelChange + "," + randLevel + "," + SPNetView.GetNumPlayer();
                MonsterServerRequest.RequestPlayerEnterMonsterSpawnArea(SPNetView.CurrentSpawnPointID, -1,
                    MonsterHP, str);
            }
        }
    }

    /// <summary>
    /// Returns the named column parsed as an int, or the fallback it when the lookup or the parse
    /// throws, including when rows is null.
    /// </summary>
    public virtual int GetSKInfoInt(string bd, int it, yuan.YuanMemoryDB.YuanRow rows)
    {
        var num = 0;
        try
        {
            num = UnityScript.Lang.UnityBuiltins.parseInt(rows[bd].YuanColumnText);
            return num;
        }
        catch (Exception)
        {
            return it;
        }
    }

    /// <summary>
    /// Data[0] is the monster ID, Data[1] the active flag and Data[3] three comma-separated ints. A
    /// flag of 0 closes the point for good. Otherwise a monster spawns only when none is alive, a
    /// prefab is set, the map is not Map441 and the point is not clear.
    /// </summary>
    public virtual void OnMonsterSpawnPointHitted(string[] Data)
    {
        MonsterID = int.Parse(Data[0]);
        var isActive = int.Parse(Data[1]);
        var monsterLengthquyu = int.Parse(Data[2]);
        var data = Data[3].Split(",".ToCharArray());
        var monsterLevel = int.Parse(data[0]);
        var monsterType = int.Parse(data[1]);
        var monsterLevelChanged = int.Parse(data[2]);
        if (isActive == 0)
        {
            pp = false;
            clear = true;
        }
        else if (pp && (currentEnemy == null) && (MonsterPrefab != null) &&
                 (Application.loadedLevelName != "Map441") && !clear)
        {
            if (!isTask)
            {
                // Non-task spawn; the int Random.Range gives a yaw from -90 to 89.
                currentEnemy = MonsterHandler.CreateMonster(
                    MonsterPrefab, transform.position,
                    Quaternion.identity, MonsterID);
                currentEnemy.transform.eulerAngles = new Vector3(0f, UnityEngine.Random.Range(-90, 90), 0f);
                ((MonsterStatus)currentEnemy.GetComponent(typeof(MonsterStatus))).InitOnSpawn(this);
                ((MonsterInfo)currentEnemy.GetComponent(typeof(MonsterInfo))).SetMonsterInfo(rows1,
                    monsterLevel, monsterType,
                    monsterLevelChanged);
            }
            else
            {
                // Task spawns come from MainTaskWork and may return null, hence the check;
                // MonsterInfo is not filled in on this path.
                currentEnemy = mtw.CreateMonster(task, produced, transform.position, MonsterID);
                if (currentEnemy)
                {
                    currentEnemy.transform.eulerAngles = new Vector3(0f, UnityEngine.Random.Range(-90, 90), 0f);
                    ((MonsterStatus)currentEnemy.GetComponent(typeof(MonsterStatus))).InitOnSpawn(this);
                }
            }
            // Disables the point, publishes "00" for it to the room and widens the trigger; the
            // same steps follow a spawn in SpawnWorldBoss and OnCallMonster.
            pp = false;
            DungeonControl.staticRoomSP["sp" + viewID] = "00";
            AllManage.dungclStatic.SetMonsterStaticRoom();
            CurrentCollider.radius = 60f;
        }
    }

    /// <summary>
    /// Spawns with PlayerUtil.WorldBossInstance as the ID and no server round trip. It passes the
    /// level change, random level and real player count into SetMonsterInfo's three value slots. A
    /// false status closes the point.
    /// </summary>
    public virtual void SpawnWorldBoss(bool _Status, int UsedLevelChange, int RandLevel, int RealNumPlayer)
    {
        MonsterID = PlayerUtil.WorldBossInstance;
        if (!_Status)
        {
            pp = false;
            clear = true;
        }
        else
        {
            if (pp && (currentEnemy == null) && (MonsterPrefab != null) && !clear)
            {
                currentEnemy = MonsterHandler.CreateMonster(MonsterPrefab, transform.position, Quaternion.identity,
                    MonsterID);
                currentEnemy.transform.eulerAngles = new Vector3(0f, UnityEngine.Random.Range(-90, 90), 0f);
                ((MonsterStatus)currentEnemy.GetComponent(typeof(MonsterStatus))).InitOnSpawn(this);
                ((MonsterInfo)currentEnemy.GetComponent(typeof(MonsterInfo))).SetMonsterInfo(rows1, UsedLevelChange,
                    RandLevel, RealNumPlayer);
                pp = false;
                DungeonControl.staticRoomSP["sp" + viewID] = "00";
                AllManage.dungclStatic.SetMonsterStaticRoom();
                CurrentCollider.radius = 60f;
            }
        }
    }

    /// <summary>
    /// Sends a wave request ending in ",0" and records skillName, so the next OnCallMonster reply
    /// loads that resource instead of MonsterPrefab.
    /// </summary>
    public virtual void CallMonsterSkillMonster(int CalledWave, int MonsterHP, string skillName)
    {
        var levelChange = UnityEngine.Random.Range(-1, 2);
        var randLevel = UnityEngine.Random.Range(0, 10);
        var str = string.Empty + levelChange + "," + randLevel + "," + SPNetView.GetNumPlayer() + ",0";
        MonsterServerRequest.RequestPlayerEnterMonsterSpawnArea(SPNetView.CurrentSpawnPointID, CalledWave, MonsterHP,
            str);
        nowSkillMonsterName = skillName;
    }

    /// <summary>
    /// Waits one frame, plus five seconds for Map411 boss points. Requests only when the called
    /// wave is at least WaveID, so older waves are dropped.
    /// </summary>
    public virtual IEnumerator CallMonster(int CalledWave)
    {
        yield return null;
        if (MonsterPrefab != null)
        {
            if (Application.loadedLevelName == "Map411")
            {
                if (spType == SpawnPointType.boss1 ||
                    spType == SpawnPointType.boss2)
                {
                    yield return new WaitForSeconds(5);
                }
            }
            if (CalledWave >= WaveID)
            {
                // On tower maps a cleared point may be called again.
                if (AllManage.dungclStatic.isTowerMap())
                {
                    clear = false;
                }
                var UsedLevelChange = UnityEngine.Random.Range(-1, 2);
                var RandLevel = UnityEngine.Random.Range(0, 10);
                MonsterHP = GetMonsterHP(GetSKInfoInt("MosterLevel", 0, rows1), GetSKInfoInt("MosterType", 0, rows1),
                    SPNetView.GetNumPlayer(), UsedLevelChange);
                var Str = string.Empty + UsedLevelChange + "," + RandLevel + "," +
                          SPNetView.GetNumPlayer() + ",0";
                MonsterServerRequest.RequestPlayerEnterMonsterSpawnArea(SPNetView.CurrentSpawnPointID, CalledWave,
                    MonsterHP, Str);
            }
        }
    }

    /// <summary>
    /// Variant that requires a living myTower and sends ATimes as the fourth value, which
    /// OnCallMonster reads back from Data[4] as atimes.
    /// </summary>
    public virtual IEnumerator CallMonster(int ATimes, int CalledWave)
    {
        yield return null;
        if (WaveID <= CalledWave)
        {
            if ((MonsterPrefab != null) && (myTower != null) && !myTower.dead)
            {
                var UsedLevelChange = UnityEngine.Random.Range(-1, 2);
                var RandLevel = UnityEngine.Random.Range(0, 10);
                MonsterHP = GetMonsterHP(GetSKInfoInt("MosterLevel", 0, rows1), GetSKInfoInt("MosterType", 0, rows1),
                    SPNetView.GetNumPlayer(), UsedLevelChange);
                var Str = string.Empty + UsedLevelChange + "," + RandLevel + "," +
                          SPNetView.GetNumPlayer() + "," + ATimes;
                MonsterServerRequest.RequestPlayerEnterMonsterSpawnArea(SPNetView.CurrentSpawnPointID, CalledWave,
                    MonsterHP, Str);
            }
        }
    }

    /// <summary>
    /// Data holds [0] ID, [1] state, [2] HP, [3] four comma-separated values whose last is the
    /// called wave, and [4] the attempt count. Unlike OnMonsterSpawnPointHitted it ignores pp and
    /// clear, so each accepted reply spawns another monster.
    /// </summary>
    public virtual void OnCallMonster(string[] Data)
    {
        MonsterID = int.Parse(Data[0]);
        var spawnState = int.Parse(Data[1]);
        var monsterHP = int.Parse(Data[2]);
        var data = Data[3].Split(",".ToCharArray());
        var monsterLevel = int.Parse(data[0]);
        var monsterType = int.Parse(data[1]);
        var monsterLevelChanged = int.Parse(data[2]);
        var calledWave = UnityScript.Lang.UnityBuiltins.parseInt(data[3]);
        var atimes = UnityScript.Lang.UnityBuiltins.parseInt(Data[4]);
        // The count is reported before the check, so the reply that reaches the limit is itself
        // refused.
        if (IsLimitCount)
        {
            WorldBossMonsterSpawnControl.WaveSpawned(atimes);
            if (!WorldBossMonsterSpawnControl.AbleToSpawn())
            {
                return;
            }
        }
        // Ignores IDs already spawned on this client. A reply whose attempt count is below WaveID
        // is dropped, so a late reply for an earlier wave cannot spawn after a newer one.
        if (!SPNetView.IsSpawned(MonsterID))
        {
            if (WaveID > atimes)
            {
                return;
            }
            WaveID = atimes;
            SPNetView.AddMonster(MonsterID);
            if (nowSkillMonsterName != string.Empty)
            {
                skillMonster = (GameObject)Resources.Load(nowSkillMonsterName, typeof(GameObject));
                currentEnemy = MonsterHandler.CreateMonster(
                    skillMonster, transform.position,
                    Quaternion.identity, MonsterID);
                ((MonsterInfo)currentEnemy.GetComponent(typeof(MonsterInfo))).tongbuGuai2(DotaTeam.ToString(), myPosLu);
            }
            else
            {
                currentEnemy = MonsterHandler.CreateMonster(
                    MonsterPrefab, transform.position,
                    Quaternion.identity, MonsterID);
                ((MonsterInfo)currentEnemy.GetComponent(typeof(MonsterInfo))).tongbuGuai(DotaTeam.ToString(), myPosLu);
            }
            if (IsLimitCount)
            {
                SPNetView.AddWorldBossSpawnedMonster(currentEnemy);
            }
            currentEnemy.transform.eulerAngles = new Vector3(0f, UnityEngine.Random.Range(-90, 90), 0f);
            ((MonsterStatus)currentEnemy.GetComponent(typeof(MonsterStatus))).InitOnSpawn(this);
            // Integer division steps the level every three waves: wave 7 gives 2, so useALevel is
            // 8; waves 0 to 2 give 0.
            var levelStep = 0;
            levelStep = calledWave / 3;
            ((MonsterInfo)currentEnemy.GetComponent(typeof(MonsterInfo))).useALevel = levelStep * 4;
            ((MonsterInfo)currentEnemy.GetComponent(typeof(MonsterInfo))).SetMonsterInfo(rows1,
                monsterLevel, monsterType,
                monsterLevelChanged);
            ((MonsterStatus)currentEnemy.GetComponent(typeof(MonsterStatus))).SkullMaxHp(monsterHP);
            // Receivers are optional, so monsters without these methods still spawn.
            if (Application.loadedLevelName == "Map411")
            {
                currentEnemy.SendMessage("SetSpawnObject", this, SendMessageOptions.DontRequireReceiver);
                currentEnemy.SendMessage("SetWaveSpawned", WaveID, SendMessageOptions.DontRequireReceiver);
            }
            pp = false;
            DungeonControl.staticRoomSP["sp" + viewID] = "00";
            AllManage.dungclStatic.SetMonsterStaticRoom();
            CurrentCollider.radius = 60f;
            Candel = false;
        }
    }

    /// <summary>
    /// Notifies the server only for a boss point that is not yet clear, then stores the transform
    /// and commits the kill locally.
    /// </summary>
    public virtual void TBC(Transform trasn)
    {
        if (!clear)
        {
            if ((spType == SpawnPointType.boss2) || (spType == SpawnPointType.boss1))
            {
                MonsterServerRequest.RequestBoss2WasDie(SPNetView.CurrentSpawnPointID);
            }
        }
        transMonster = trasn;
        CommitKillMonster();
    }

    /// <summary>
    /// Marks the point clear. On other maps a boss point calls LookBoss, then BossDileStoneBox at
    /// transMonster, but only in fuben maps outside activities and not on Map200. On tower maps it
    /// starts LookTowerMonster. Both paths publish "01" for the point. DungeonControl is looked up
    /// on first use.
    /// </summary>
    private void CommitKillMonster()
    {
        clear = true;
        if (!AllManage.dungclStatic.isTowerMap())
        {
            if (spType == SpawnPointType.boss1 || spType == SpawnPointType.boss2)
            {
                if (dungCL == null)
                {
                    dungCL = (DungeonControl)FindObjectOfType(typeof(DungeonControl));
                }
                dungCL.LookBoss();
                if ((transMonster != null) && !AllResources.ar.IsActivity() &&
                    (UIControl.mapType == MapType.fuben) && (Application.loadedLevelName != "Map200"))
                {
                    dungCL.BossDileStoneBox(transMonster);
                }
            }
        }
        else
        {
            if (dungCL == null)
            {
                dungCL = (DungeonControl)FindObjectOfType(typeof(DungeonControl));
            }
            StartCoroutine_Auto(dungCL.LookTowerMonster());
        }
        DungeonControl.staticRoomSP["sp" + viewID] = "01";
        AllManage.dungclStatic.SetMonsterStaticRoom();
    }

    /// <summary>
    /// The clear check stops a client that already ran TBC from committing the kill twice.
    /// </summary>
    public virtual void Boss2WasDie()
    {
        if (!clear)
        {
            CommitKillMonster();
        }
    }

    /// <summary>
    /// Must be called before CallWorldBossSkull, which dereferences the controller without a null
    /// check.
    /// </summary>
    public virtual void LimitMonsterCountTo(WorldBossCallSkull _WorldBossMonsterSpawnControl)
    {
        WorldBossMonsterSpawnControl = _WorldBossMonsterSpawnControl;
        IsLimitCount = true;
    }

    public virtual void CallWorldBossSkull(int NewWaveID)
    {
        // The controller is checked here and again in OnCallMonster, since several replies can
        // arrive before the count updates.
        if (WorldBossMonsterSpawnControl.AbleToSpawn())
        {
            StartCoroutine_Auto(CallMonster(NewWaveID));
        }
    }

    public virtual int GetCountSpawnedSkullCount()
    {
        return SPNetView.GetWorldBossSpawnedMonsterCount();
    }

    /// <summary>
    /// True when rows1 is set, that is after SetMonsterAsID received a row.
    /// </summary>
    public virtual bool GetRow1()
    {
        return (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(rows1, null)
            ? 0
            : 1) !=
               0;
    }

    public virtual void Main()
    {
    }
}
