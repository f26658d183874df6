using System;
using System.Collections;
using UnityEngine;
using yuan.YuanMemoryDB;

/// <summary>
/// A character's status: who it is (instanceID on the game server, PlayerID, name, profession),
/// its attributes and the stats derived from them and from the equipment, its health and mana,
/// its money and points, and its state (dead, riding, rolling, hidden...). Stats are strings
/// where the game keeps them as strings.
///
/// The character this client owns is the one whose instanceID is PlayerUtil.myID (AllResources
/// writes it onto the prefab before spawning). That character becomes MainCharacter, switches on
/// its local-only components (ThirdNetworkInit.SetRemote), reads its values from the saved row
/// (InventoryControl.yt) and joins the server's map. Other players' copies are filled by
/// PlayerInfoInit / OtherPlayerInfo and by the sync messages below.
/// </summary>
[Serializable]
public class PlayerStatus : MonoBehaviour
{
    [NonSerialized]
    public static Transform MainCharacter;

    public int instanceID;
    public int PlayerID;
    public string PlayerName = string.Empty;
    public int ProID = 1;
    public string Level = "1";
    public string GuildName = string.Empty;
    public string PVPmyTeam = string.Empty;
    public string myteaminfo = string.Empty;
    public int TeamID = -1;
    public string BranchID = "0";
    public PlayerWeaponType weaponType;
    public int PVPRank;
    public int VIPLevel;
    public int HideHelmet;
    public string EquipItem = string.Empty;

    // Attributes, and how much health one point of stamina gives (6, 5, 4 by profession).
    public int Stamina;
    public int Strength;
    public int Agility;
    public int Intellect;
    public int Focus;
    public int NonPoint;
    public int MultiStamina = 6;

    // Experience, money and points, as the saved row holds them.
    public string Experience = "0";
    public int Exmult;
    public string Money = "0";
    public string Bloodstone = "0";
    public string Power = "0";
    public string Prestige = "0";
    public string PVPPoint = "0";
    public int ServingMoney;
    public int maxServingMoney;
    public int Soul;
    public int SoulPower;
    public int ForTheSoul;
    public int AutoAITime;
    public int pvpNum;
    public int[] pvp8Info = new int[Enum.GetValues(typeof(PVP8InfoType)).Length];
    // Card multipliers (GOW card, double experience card); 1 when no card runs.
    public int GOWCardValue = 1;
    public int DoubleCardValue = 1;

    // Health and mana, and the stats.
    public string Health = "1";
    public string Maxhealth = "1";
    public string Mana = "0";
    public string Maxmana = "0";
    public int ATK;
    public string MaxATK = "0";
    public string Armor = "0";
    public int Defense;
    public int Resist;
    public string Crit = "0";
    public string Retrieval = "0";
    public int Dodge;
    public int Distortion;
    public string AllFocus = "0";
    public int sArmor;
    public int extraDefense;
    public int extraResist;
    public float Attackspeed = 1f;
    // Damage multiplier in the arena (8) and elsewhere (2).
    public int Bei = 2;
    // Stat bonuses of running buffs and passive skills, by stat.
    public int[] buffint = new int[10];
    // The equipment totals by stat index (see PlayerInfoInit.getAtb/getHole for the indexes).
    public int[] myPes = new int[13];

    // The same stats with the compared item, for the equipment comparison panel.
    public string OtherATK = "0";
    public string OtherMaxhealth = "1";
    public string OthersRetrieval = "0";
    public int OthersArmor;
    public int OthersCrit;
    public int OthersDodge;
    public int OthersDistortion;
    public int OtherStamina;
    public int OtherStrength;
    public int OtherAgility;
    public int OtherIntellect;
    public int OtherFocus;

    // State.
    public bool dead;
    public bool ridemod;
    public bool rollmod;
    public bool battlemod;
    public int battletime;
    public bool Hide;
    public int Unableattack;
    public int Pearl;
    public int Pettime;
    public bool Eating;
    public bool oob;
    public bool isTBteam;
    public bool canAddHealth;
    public bool nameShown;
    public int rideLevel = 1;
    public int rideMap;
    public int rideQuality;
    public GameObject rideObject;
    public MonsterStatus nowMonster;
    public PlayerStatus nowPlayer;

    public virtual bool isMine
    {
        get { return PlayerUtil.isMine(instanceID); }
    }

    // A character with no instance ID yet belongs to nobody.
    private bool IsOwn()
    {
        return instanceID != 0 && isMine;
    }

    public virtual void Awake()
    {
        if (IsOwn()) MainCharacter = transform;
    }

    public virtual IEnumerator Start()
    {
        if (!IsOwn())
        {
            StartCoroutine(TBteam());
            yield break;
        }
        MainCharacter = transform;
        AllManage.psStatic = this;
        // The local character's equipment totals are the ones InventoryControl keeps.
        if (AllManage.InvclStatic && AllManage.InvclStatic.EquipStatus != null) myPes = AllManage.InvclStatic.EquipStatus;
        if (InventoryControl.yt != null && InventoryControl.yt.Rows.Count > 0)
        {
            GetCombat();
            DoRetrie();
            Health = Maxhealth;
            Mana = ProID == 1 ? "30" : ProID == 2 ? "0" : Maxmana;
        }
        SendMessage("SetRemote", SendMessageOptions.DontRequireReceiver);
        StartCoroutine(TBteam());
        InvokeRepeating("AutoAITick", 1f, 1f);
        // The character joins the server's map once the main interface stands.
        while (!AllResources.ar || !AllManage.UICLStatic) yield return null;
        AllResources.ar.ClientAddToMap(transform.position);
    }

    public virtual void OnDestroy()
    {
        if (MainCharacter == transform) MainCharacter = null;
        if (AllManage.psStatic == this) AllManage.psStatic = null;
    }

    // The cell this character last sent to the minimap's position table.
    private string cell = string.Empty;

    /// <summary>The own character tells the minimap's position table its cell when it changes (Minimap.UpDatePositiontable).</summary>
    public virtual void Update()
    {
        if (MainCharacter != transform || !AllManage.mmp || AllManage.mmp.Positiontable == null) return;
        string now = Cell(transform.position);
        if (now == cell) return;
        cell = now;
        AllManage.mmp.UpDatePositiontable(PhotonNetwork.player.ID, cell);
    }

    /// <summary>A position's cell ID as EffectGamepool.SpawnEffect reads it: the numbers of its 32-unit cells, shifted by 11, joined.</summary>
    public static string Cell(Vector3 p) { return (int)(p.x * 0.03125f + 11) + "" + (int)(p.z * 0.03125f + 11); }

    /// <summary>The server's instance ID for this character in the map it joined.</summary>
    public virtual void SetInstanceID(int id)
    {
        instanceID = id;
        if (IsOwn()) MainCharacter = transform;
    }

    // ---- the saved row -------------------------------------------------------------------

    public virtual int GetBDInfoInt(string column, int fallback)
    {
        try { return int.Parse(InventoryControl.yt.Rows[0][column].YuanColumnText); }
        catch (Exception) { return fallback; }
    }

    private void SetBD(string column, object value)
    {
        if (isMine && InventoryControl.yt != null && InventoryControl.yt.Rows.Count > 0)
            InventoryControl.yt.Rows[0][column].YuanColumnText = value.ToString();
    }

    /// <summary>Takes this character's values from the saved row again, after the row changed.</summary>
    public virtual void GetCombat()
    {
        YuanRow row = InventoryControl.yt.Rows[0];
        PlayerID = GetBDInfoInt("PlayerID", PlayerID);
        ProID = GetBDInfoInt("ProID", ProID);
        MultiStamina = ProID == 1 ? 6 : ProID == 2 ? 5 : 4;
        PlayerName = row["PlayerName"].YuanColumnText;
        Level = GetBDInfoInt("PlayerLevel", 1).ToString();
        Exmult = GetBDInfoInt("Exmult", 0);
        Experience = GetBDInfoInt("Exp", 0).ToString();
        Power = GetBDInfoInt("Power", 0).ToString();
        Prestige = GetBDInfoInt("Prestige", 0).ToString();
        PVPPoint = GetBDInfoInt("PVPPoint", 0).ToString();
        Money = GetBDInfoInt("Money", 0).ToString();
        Bloodstone = GetBDInfoInt("Bloodstone", 0).ToString();
        ServingMoney = GetBDInfoInt("ServingMoney", 0);
        VIPLevel = GetBDInfoInt("Serving", 0);
        Soul = GetBDInfoInt("Soul", 0);
        SoulPower = GetBDInfoInt("SoulPower", 0);
        PVPRank = GetBDInfoInt("Rank", 0);
        HideHelmet = GetBDInfoInt("HideHelmet", 0);
        AutoAITime = GetBDInfoInt("AutoAITime", 0);
        EquipItem = row["EquipItem"].YuanColumnText;
        BranchID = GetBDInfoInt("SkillsBranch", 0).ToString();
        ReadAttributes();
    }

    private void ReadAttributes()
    {
        Stamina = GetBDInfoInt("Stamina", 0);
        Strength = GetBDInfoInt("Strength", 0);
        Agility = GetBDInfoInt("Agility", 0);
        Intellect = GetBDInfoInt("Intellect", 0);
        Focus = GetBDInfoInt("Focus", 0);
        NonPoint = GetBDInfoInt("NonPoint", 0);
    }

    /// <summary>The training result was kept: the attributes are read again and the stats follow.</summary>
    public virtual void useSetXunLian()
    {
        ReadAttributes();
        DoRetrie();
    }

    // ---- stats ---------------------------------------------------------------------------

    private int Pes(int i)
    {
        return myPes != null && i < myPes.Length ? myPes[i] : 0;
    }

    /// <summary>The equipment totals changed (InventoryControl, OtherPlayerInfo): the stats follow.</summary>
    public virtual void SetEquepInfo(int[] equip)
    {
        myPes = equip ?? new int[13];
        DoRetrie();
    }

    /// <summary>
    /// Works the stats out again from the attributes plus the equipment totals: the equipment's
    /// attribute bonuses (indexes 6 strength, 7 agility, 8 intellect) join the attributes; attack
    /// is the weapon's (0) plus the profession's main attribute; health is stamina times
    /// MultiStamina plus the equipment's (5); the others are the equipment's own.
    /// </summary>
    public virtual void DoRetrie()
    {
        int str = Strength + Pes(6), agi = Agility + Pes(7), intl = Intellect + Pes(8);
        int main = ProID == 1 ? str : ProID == 2 ? agi : intl;
        int atk = Math.Max(1, Pes(0) + main);
        MaxATK = atk.ToString();
        ATK = atk;
        Armor = Pes(1).ToString();
        Defense = Pes(2);
        AllFocus = (Focus + Pes(3)).ToString();
        Crit = Pes(4).ToString();
        Retrieval = Pes(9).ToString();
        Distortion = Pes(10);
        Resist = Pes(11);
        Dodge = Pes(12);
        sArmor = Pes(1);
        Maxhealth = Math.Max(1, Stamina * MultiStamina + Pes(5)).ToString();
        if (Maxmana == "0" || Maxmana == string.Empty) Maxmana = "100";
        if (ParseInt(Health) > ParseInt(Maxhealth)) Health = Maxhealth;
        OtherATK = MaxATK; OtherMaxhealth = Maxhealth; OthersRetrieval = Retrieval;
        OthersArmor = Pes(1); OthersCrit = Pes(4); OthersDodge = Dodge; OthersDistortion = Distortion;
        OtherStamina = Stamina; OtherStrength = Strength; OtherAgility = Agility; OtherIntellect = Intellect; OtherFocus = Focus;
        SendSyn();
    }

    private static int ParseInt(string s)
    {
        int i;
        return int.TryParse(s, out i) ? i : 0;
    }

    /// <summary>Players around see this character's stats (ReturnSynMax / ReturnSynattr on their copies).</summary>
    private void SendSyn()
    {
        if (!isMine || (AllManage.InvclStatic && !AllManage.InvclStatic.sendACT_PlaySynAttr)) return;
        ServerRequest.syncAct(instanceID, CommonDefine.ACT_PlaySynMax, string.Join(";", new string[] {
            Maxhealth, Health, Maxmana, Mana, MaxATK, Armor, Defense.ToString(), Resist.ToString(), Crit, Retrieval, Dodge.ToString() }));
        ServerRequest.syncAct(instanceID, CommonDefine.ACT_PlaySynAttr, string.Join(";", new string[] {
            Level, ProID.ToString(), PlayerID.ToString(), Stamina.ToString(), Strength.ToString(), Agility.ToString(),
            Intellect.ToString(), Focus.ToString(), PVPRank.ToString(), TeamID.ToString(), ((int)weaponType).ToString() }));
    }

    public virtual void ReturnSynMax(string[] s)
    {
        Maxhealth = s[0]; Health = s[1]; Maxmana = s[2]; Mana = s[3]; MaxATK = s[4]; Armor = s[5];
        Defense = ParseInt(s[6]); Resist = ParseInt(s[7]); Crit = s[8]; Retrieval = s[9]; Dodge = ParseInt(s[10]);
        ATK = ParseInt(MaxATK);
    }

    public virtual void ReturnSynattr(string[] s)
    {
        Level = s[0]; ProID = ParseInt(s[1]); PlayerID = ParseInt(s[2]); Stamina = ParseInt(s[3]); Strength = ParseInt(s[4]);
        Agility = ParseInt(s[5]); Intellect = ParseInt(s[6]); Focus = ParseInt(s[7]); PVPRank = ParseInt(s[8]);
        TeamID = ParseInt(s[9]); weaponType = (PlayerWeaponType)ParseInt(s[10]);
    }

    public virtual void ChangeWeapons(int type)
    {
        weaponType = (PlayerWeaponType)type;
        SendMessage("ChangeWeapon", type, SendMessageOptions.DontRequireReceiver);
    }

    // ---- health and mana -----------------------------------------------------------------

    /// <summary>The map has loaded: from now on the character heals.</summary>
    public virtual void CanAddHealth()
    {
        canAddHealth = true;
    }

    public virtual void AddHealth(int amount)
    {
        if (dead || (amount > 0 && isMine && !canAddHealth)) return;
        SetHealth(Mathf.Clamp(ParseInt(Health) + amount, 0, ParseInt(Maxhealth)));
    }

    private void SetHealth(int hp)
    {
        Health = hp.ToString();
        if (isMine) ServerRequest.requestSetCurHP(hp);
        if (hp <= 0 && !dead) Die();
    }

    public virtual void AddMana(int amount)
    {
        Mana = Mathf.Clamp(ParseInt(Mana) + amount, 0, ParseInt(Maxmana)).ToString();
    }

    public virtual void HealthFull()
    {
        if (!dead) SetHealth(ParseInt(Maxhealth));
    }

    /// <summary>A health potion of the given level (1 to 9) gives back level tenths of the health.</summary>
    public virtual void UseXuePing(int level)
    {
        AddHealth(ParseInt(Maxhealth) * Mathf.Clamp(level, 1, 10) / 10);
    }

    /// <summary>The server's health for this character. Full health given back to a fallen character (ResetHp
    /// at a duel's end) raises it, as the revive panel's own revive does.</summary>
    public virtual void SynHealth(string hp)
    {
        Health = hp;
        if (ParseInt(hp) <= 0 && !dead) Die();
        else if (dead && ParseInt(hp) >= ParseInt(Maxhealth)) AllManage.pDeadStatic.doFuHuo();
    }

    public virtual void SynMana(string mana)
    {
        Mana = mana;
    }

    /// <summary>
    /// A hit: info is attacker ID, damage, hatred, damage type, attacker level. Only the owner
    /// counts its own hits. A shield (Unableattack) takes the hit; dodge (physical types 0 and 6)
    /// and deflection (the others) are chances out of 10000; armor and resist reduce the damage
    /// with the curves of the character panel.
    /// </summary>
    public virtual void ApplyDamage(int[] info)
    {
        if (dead || !isMine || info == null || info.Length < 4) return;
        if (Unableattack > 0) { Unableattack--; return; }
        bool physical = info[3] == 0 || info[3] == 6 || info[3] == 1 || info[3] == 7;
        if (UnityEngine.Random.Range(0, 10000) < (physical ? Dodge : Distortion)) return;
        int armor = ParseInt(Armor), lv = ParseInt(Level);
        int reduce = physical ? armor * 10000 / Math.Max(1, armor + 400 + lv * 80) + extraDefense
                              : armor * 4000 / Math.Max(1, armor + 400 + lv * 60) + extraResist;
        int damage = (int)((long)info[1] * Mathf.Clamp(10000 - reduce, 0, 10000) / 10000);
        battletime = (int)Time.time;
        AddHealth(-Math.Max(damage, 0));
        // The hit goes to the map; its echo starts the hit passives (PassiveSkill.Behit).
        ServerRequest.syncAct(instanceID, CommonDefine.ACT_Behit, string.Empty);
    }

    /// <summary>An instant kill.</summary>
    public virtual void Miaosha()
    {
        if (isMine) AddHealth(-ParseInt(Maxhealth));
    }

    public virtual void Die()
    {
        dead = true;
        Health = "0";
        if (ridemod) rideOff();
        if (isMine) AllManage.UICLStatic.MakePreDead();
        if (isMine && AllManage.pDeadStatic)
            AllManage.pDeadStatic.StartCoroutine(AllManage.pDeadStatic.Dead(ParseInt(Level)));
    }

    /// <summary>Back to life (1 free, 2 and 3 paid revives of PlayerDead) with full health; players around see it.</summary>
    public virtual void Respawn(int kind)
    {
        spawn();
        if (isMine)
        {
            ServerRequest.requestSetCurHP(ParseInt(Health));
            ServerRequest.syncAct(instanceID, CommonDefine.ACT_PlayerSpawn, kind.ToString());
        }
    }

    public virtual void spawn()
    {
        dead = false;
        Health = Maxhealth;
    }

    public virtual void mover(Vector3 position)
    {
        transform.position = position;
    }

    /// <summary>A door to another level names where this character comes out: it spawns there (AllResources.CreatePlayer).</summary>
    public virtual void SaveAnotherPos(Vector3 position)
    {
        if (!isMine) return;
        GameManager.rePosition = position;
        GameManager.reLevel = Loading.Level;
        GameManager.rePlayerName = PlayerName;
    }

    public virtual void showTS(string text)
    {
        if (isMine && AllManage.tsStatic) AllManage.tsStatic.Show1(text);
    }

    /// <summary>The direction this character is pushed in by the hit it took: away from its attacker.</summary>
    public virtual Vector3 hitDirection()
    {
        Transform from = nowMonster ? nowMonster.transform : nowPlayer ? nowPlayer.transform : null;
        if (!from) return -transform.forward;
        Vector3 d = transform.position - from.position;
        d.y = 0;
        return d.normalized;
    }

    public virtual void SetNowMonster()
    {
        nowMonster = null;
        nowPlayer = null;
    }

    public virtual void SetNowMonster(MonsterStatus monster)
    {
        nowMonster = monster;
        nowPlayer = null;
    }

    public virtual void SetNowMonster(PlayerStatus player)
    {
        nowPlayer = player;
        nowMonster = null;
    }

    /// <summary>The object with this instance ID and tag: a player, a robot or a monster.</summary>
    public virtual Transform FindWithID(int id, string withTag)
    {
        GameObject go = ObjectAccessor.GetObjectByInstanceID(id);
        if (!go) go = ObjectFinder.FindTargetGameObject(id);
        return go && (string.IsNullOrEmpty(withTag) || go.CompareTag(withTag)) ? go.transform : null;
    }

    // ---- experience and points -----------------------------------------------------------

    public virtual float getNowExp()
    {
        return ParseInt(Experience);
    }

    /// <summary>The experience the next level needs, as the server's client parameters give it ("PlayerExp" + level).</summary>
    public virtual float getNextExp()
    {
        int need;
        if (BtnGameManager.dicClientParms.TryGetValue("PlayerExp" + Level, out need) && need > 0) return need;
        return Mathf.Max(1f, getNowExp());
    }

    /// <summary>A monster died near this character (MonsterStatus.SendExp): its experience value, then its level,
    /// grade and the players it was made for. The double-experience card (DoubleCardValue) doubles it. The server adds it.</summary>
    public virtual void AddExperienceF(int[] info)
    {
        if (isMine) InRoom.GetInRoomInstantiate().AddExperienceF(info[0] * DoubleCardValue, info[1], info[2], info[3]);
    }

    /// <summary>Experience the server granted, already in the saved row: read again and shown.</summary>
    public virtual void ReturnAddExperienceF(int exp)
    {
        Experience = GetBDInfoInt("Exp", 0).ToString();
        if (AllManage.AllMge) AllManage.AllMge.StartCoroutine(AllManage.AllMge.TipsUpExp(exp));
    }

    /// <summary>The server raised the level: level and stats are read again.</summary>
    public virtual void ReturnUpDateLevelF()
    {
        int old = ParseInt(Level);
        if (isMine && InventoryControl.yt.Rows.Count > 0) { GetCombat(); DoRetrie(); }
        if (ParseInt(Level) > old && AllManage.AllMge) AllManage.AllMge.TipsUpLevel(ParseInt(Level) - old, transform);
        HealthFull();
    }

    public virtual void RefreshSoul()
    {
        Soul = GetBDInfoInt("Soul", Soul);
        SoulPower = GetBDInfoInt("SoulPower", SoulPower);
    }

    public virtual bool isMoney(int gold)
    {
        return ParseInt(Money) >= gold;
    }

    public virtual bool isBlood(int blood)
    {
        return ParseInt(Bloodstone) >= blood;
    }

    /// <summary>Enough marrow iron (bm[0]) and marrow gold (bm[1]) for a forge.</summary>
    public virtual bool isBrokenMaterial(int[] bm)
    {
        return bm == null || ((bm.Length < 1 || GetBDInfoInt("MarrowIron", 0) >= bm[0]) && (bm.Length < 2 || GetBDInfoInt("MarrowGold", 0) >= bm[1]));
    }

    /// <summary>Adds gold and blood stones (negative to pay); nothing changes unless both suffice.</summary>
    public virtual bool UseMoney(int gold, int blood)
    {
        int m = ParseInt(Money) + gold, b = ParseInt(Bloodstone) + blood;
        if (m < 0 || b < 0) return false;
        Money = m.ToString();
        Bloodstone = b.ToString();
        SetBD("Money", Money);
        SetBD("Bloodstone", Bloodstone);
        return true;
    }

    public virtual void AddPrestige(int n)
    {
        Prestige = Math.Max(0, ParseInt(Prestige) + n).ToString();
        SetBD("Prestige", Prestige);
    }

    public virtual void AddPower(int n)
    {
        Power = Math.Max(0, ParseInt(Power) + n).ToString();
        SetBD("Power", Power);
    }

    public virtual void AddPVPPoint(int n)
    {
        PVPPoint = Math.Max(0, ParseInt(PVPPoint) + n).ToString();
        SetBD("PVPPoint", PVPPoint);
    }

    public virtual void AddPVP8Info(PVP8InfoType type, int n)
    {
        pvp8Info[(int)type] += n;
    }

    public virtual void UseSoul(int n)
    {
        Soul = Math.Max(0, Soul + n);
        SetBD("Soul", Soul);
    }

    public virtual IEnumerator AddServingMoney(int n)
    {
        yield return null;
        ServingMoney = Math.Max(0, ServingMoney + n);
        SetBD("ServingMoney", ServingMoney);
    }

    /// <summary>Each second of auto-battle in trusteeship mode uses a second of the bought time.</summary>
    private void AutoAITick()
    {
        if (PlayerAI.AutoAI && AllManage.pAIStatic && AllManage.pAIStatic.AutoAIType == CommonDefine.AutoTrusteeship) AddAutoAITime(1);
    }

    /// <summary>Auto-battle time left; n is taken off, so a purchase (PlayerAI.AddTuoGuanTime) passes a negative n.</summary>
    public virtual void AddAutoAITime(int n)
    {
        AutoAITime = Math.Max(0, AutoAITime - n);
        SetBD("AutoAITime", AutoAITime);
    }

    // ---- actions -------------------------------------------------------------------------

    /// <summary>Eating or drinking an item: food and cooked dishes give back their value in health.</summary>
    public virtual IEnumerator PlayerAction(string itemID)
    {
        InventoryItem inv = null;
        inv = AllResources.InvmakerStatic ? AllResources.InvmakerStatic.GetItemInfo(itemID, inv) : null;
        if (inv == null || (inv.consumablesType != ConsumablesType.Food && inv.consumablesType != ConsumablesType.Cooking)) yield break;
        // The meal's health comes at once: the gathering panel's own eating loop ends (Eating = false) the
        // frame after it hands the food on.
        Eating = true;
        AddHealth(ParseInt(inv.consumablesValue));
        yield return null;
        Eating = false;
    }

    public virtual void StopEat()
    {
        Eating = false;
    }

    /// <summary>Team state is in place (the arena compares myteaminfo); summons wait for it.</summary>
    public virtual IEnumerator TBteam()
    {
        yield return null;
        myteaminfo = isMine ? UIControl.myTeamInfo : PVPmyTeam;
        isTBteam = true;
    }

    public virtual void SetTeamID(int id)
    {
        TeamID = id;
    }

    public virtual void ShowMyName()
    {
        nameShown = true;
    }

    public virtual void reTitle()
    {
        ShowMyName();
    }

    // ---- riding --------------------------------------------------------------------------

    /// <summary>Mounts ride number index (AllResources.ridename); map is the mount's look.</summary>
    [RPC]
    public virtual void rideOn(int index, int map)
    {
        if (ridemod) rideClose();
        rideMap = map;
        ridemod = true;
        if (isMine) AllResources.ridemod = true;
        if (AllResources.ar && AllResources.ar.ridename != null && index >= 0 && index < AllResources.ar.ridename.Length && AllResources.ar.ridename[index])
        {
            rideObject = (GameObject)Instantiate(AllResources.ar.ridename[index], transform.position, transform.rotation);
            rideObject.transform.parent = transform;
        }
    }

    public virtual void ReturnRideOn(string[] s)
    {
        rideOn(int.Parse(s[0]), int.Parse(s[1]));
    }

    public virtual void rideOff()
    {
        rideClose();
        if (isMine) AllResources.ridemod = false;
    }

    public virtual void rideClose()
    {
        ridemod = false;
        if (rideObject) Destroy(rideObject);
        rideObject = null;
    }
}
