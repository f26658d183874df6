/*
 * Keeps one persistent scene object that other code reaches through static fields: shared pools,
 * stone info arrays, audio clips and this instance itself. Each frame it drives the loading label
 * and bar from `async` and returns time scale to 1 after a slow-motion deadline. It spawns the
 * local player over Photon and forwards incoming server messages (damage, synced actions, health,
 * knock-back) by SendMessage to whichever object matches an instance ID. The lookup goes to the
 * main character first, then AOI objects, then monsters. Level changes go through AllLoadLevel,
 * which saves the target in `useRealLevel` so the confirmation callback RealAllLoadLevelYes can
 * finish the load later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using yuan.YuanMemoryDB;
using System;
 
[System.Serializable]
public class AllResources : MonoBehaviour
{
    /// <summary>
    /// ClearAll clears every pool that is set, but it calls EffectGamepoolStatic without a null
    /// check, as CreatePlayerFuBen also does, so this handle must be assigned before either of them
    /// runs.
    /// </summary>
    [NonSerialized]
    public static EffectGamepool EffectGamepoolStatic = null;
    EffectGamepool Effectpool = null;
 
    [NonSerialized]
    public static Buffefmanage BuffefmanageStatic = null;
    Buffefmanage Buffefpool = null;
 
    [NonSerialized]
    public static Fontpool FontpoolStatic = null;
    Fontpool Fontpools = null;
 
    [NonSerialized]
    public static ReGamePool FuhaopoolStatic = null;
    ReGamePool Fuhaopool = null;
 
    [NonSerialized]
    public static PickupGamepool PickpoolStatic = null;
    PickupGamepool Pickpool = null;
 
    Inventorymaker invmaker = null;
    [NonSerialized]
    public static Inventorymaker InvmakerStatic = null;
 
    /// <summary>
    /// Set to this instance in Awake; if a second AllResources wakes, its Awake overwrites this and
    /// arObj with itself.
    /// </summary>
    [NonSerialized]
    public static AllResources ar;
    [NonSerialized]
    public static GameObject arObj;
 
    LootTable LT = null;
    [NonSerialized]
    public static LootTable staticLT = null;
 
    /// <summary>
    /// Inspector clips, published through staticBMC in Awake as the same array reference, not a
    /// copy.
    /// </summary>
    public AudioClip[] BMC;
    [NonSerialized]
    public static AudioClip[] staticBMC;
 
    /// <summary>
    /// Filled in Awake from ssStoneTypeInfo; array assignment shares the reference, so edits
    /// through either field show in both.
    /// </summary>
    [NonSerialized]
    public static string[] StoneTypeInfo;
    [NonSerialized]
    public static string[] StoneValueInfo;
    public string[] ssStoneTypeInfo;
    public string[] ssStoneValueInfo;
 
    /// <summary>
    /// CreatePlayer sets this camera's depth to -10 once the player has been spawned.
    /// </summary>
    public Camera camUI;
 
    [NonSerialized]
    public static GameObject SongGUI;
    bool useBool = false;
 
    public UIPanel ObjLoading;
    /// <summary>
    /// SongLoadOut resets this to false as soon as it starts the load, before the new scene is up.
    /// </summary>
    [NonSerialized]
    public static bool isLoadGUI = false;

    /// <summary>
    /// LabelLoading and XueTiao are written by Update only while `async` is non-null.
    /// </summary>
    public UILabel LabelLoading;
    public UIFilledSprite XueTiao;
    /// <summary>
    /// Bar value on a 50-based scale: progress 60 gives ff 110 and a fillAmount of 1.1.
    /// </summary>
    public float ff;
 
    /// <summary>
    /// While non-null, Update drives the loading label and bar from its progress each frame;
    /// CreatePlayer sets it back to null, which stops those updates.
    /// </summary>
    public AsyncOperation async = null;
    public int progress = 0;
    /// <summary>
    /// Whole-second deadline in scaled game time, set by Playtimeslow; it starts at 0, so Update
    /// enforces a time scale of 1 from the first frame.
    /// </summary>
    int ptime;
    /// <summary>
    /// Indexed by CreatePlayer; each name must match a prefab that both Resources.Load and
    /// PhotonNetwork.Instantiate can find.
    /// </summary>
    public Transform[] playerPrefabs;
    /// <summary>
    /// Set by CreatePlayerFuBen from the tagged object whose rotation the new player takes.
    /// </summary>
    public GameObject respawn = null;
    /// <summary>
    /// Indexed by CreatePlayerFuBen, which spawns these by name through Photon.
    /// </summary>
    public Transform[] playerPrefabsTiShen;
    /// <summary>
    /// Scratch target shared by ResponseDamage and ResponseSyncAct; it holds the last object either
    /// handler resolved.
    /// </summary>
    GameObject go;
    public GameObject[] ridename;
    public float[] rideSpeedMove;
    public float[] rideSpeedAutoMove;
    public bool isAddToMap = false;
 
    /// <summary>
    /// Separator for every multi-field payload split in ResponseSyncAct; Vector3ToString writes the
    /// same character.
    /// </summary>
    string Fstr = ";";
 
    /// <summary>
    /// Target saved by AllLoadLevel so RealAllLoadLevelYes, which runs later from the confirmation
    /// dialog, knows which scene to load.
    /// </summary>
    string useRealLevel = string.Empty;

	/// <summary>
	/// Returned by GetTaskRewardAtlasAsType, which decides per reward type which atlas the icon
	/// comes from.
	/// </summary>
	public UIAtlas atlasBase;
	public UIAtlas atlasGround;

    /// <summary>
    /// Indexed directly by reward type in GetTaskRewardRectAsType.
    /// </summary>
    public UnityEngine.Vector2[] atlasRect;
    
    [NonSerialized]
    public static bool ridemod = false;
 
	/// <summary>
	/// Publishes inspector data and this instance through the statics. DontDestroyOnLoad keeps this
	/// object alive across Application.LoadLevel, so the statics that point at it stay valid in
	/// later scenes.
	/// </summary>
	public virtual void Awake()
	{
        DontDestroyOnLoad(gameObject);
        StoneTypeInfo = ssStoneTypeInfo;
        StoneValueInfo = ssStoneValueInfo;
        staticLT = LT;
        staticBMC = BMC;
        ar = this;
        arObj = gameObject;
	}
    /// <summary>
    /// Coroutine that waits until `load` is destroyed (Unity's null comparison becomes true for
    /// destroyed objects) and then instantiates the "Song" prefab from Resources; if that asset is
    /// missing, Resources.Load returns null and Instantiate throws.
    /// </summary>
    public virtual IEnumerator LoadGUI(GameObject load)
    {
        if (!useBool)
            useBool = true;
        
        while (load != null)
            yield return null;
        GameObject preSkill = (GameObject)Resources.Load("Song", typeof(GameObject));
        GameObject goSkill = (GameObject)Instantiate(preSkill);
    }
    /// <summary>
    /// Same instantiation as LoadGUI but immediate, with no wait on another object.
    /// </summary>
    public virtual void LoadUI()
    {
        GameObject preSkill = (GameObject)Resources.Load("Song", typeof(GameObject));
        GameObject goSkill = (GameObject)Instantiate(preSkill);
    }
    /// <summary>
    /// Handles two independent jobs each frame: the loading display while `async` is set, and
    /// restoring the time scale after the Playtimeslow deadline.
    /// </summary>
    public virtual void Update()
    {
        if (async != null)
        {
            // AsyncOperation.progress runs 0 to 1, so 0.6 gives progress 60, a shown value of 50 +
            // 60 / 2 = 80, and ff = 110.
            progress = (int)(async.progress * 100);
            // Keys is refilled from empty every frame with a text key followed by the number to
            // show, and the result is then applied to LabelLoading.
            AllManage.AllMge.Keys.Clear();
            AllManage.AllMge.Keys.Add("info719");
            AllManage.AllMge.Keys.Add((50 + progress / 2) + string.Empty);
            AllManage.AllMge.SetLabelLanguageAsID(LabelLoading);
            ff = progress + 50;
            XueTiao.fillAmount = ff / 100;
        }
        // Once Time.time passes ptime, any scale other than 1 is set back to 1, including a scale
        // that code other than Playtimeslow has set.
        if (!(Time.time <= ptime))
        {
            if (Time.timeScale != 1)
                Time.timeScale = 1;
        }
 
    }
    /// <summary>
    /// Acts only at normal speed, so calls during an active slow-down do not push the deadline out.
    /// Example: Time.time 10.7 gives ptime (int)12.7 = 12, which leaves 1.3 s of scaled time. At a
    /// scale of 0.4, Time.time advances at that rate, so that is about 3.25 s of real time.
    /// </summary>
    public virtual void Playtimeslow()
    {
        if (Time.timeScale == 1)
        {
            ptime = (int)(Time.time + 2);
            Time.timeScale = 0.4f;
        }
    }
    /// <summary>
    /// Waits one frame and then loads the scene by build index.
    /// </summary>
    public virtual IEnumerator myLoadLevel(int level)
    {
        yield return null;
        Application.LoadLevel(level);
    }
    /// <summary>
    /// Loads the prefab asset from Resources and writes PlayerUtil.myID into the PlayerStatus of
    /// that asset itself, not of a spawned copy. It then spawns the networked player at a return
    /// position or at a named spawn object, and after one frame hides the UI camera and stops the
    /// loading display.
    /// </summary>
    public virtual IEnumerator CreatePlayer(int i, string str, string pName)
    {
        GameObject obj = null;
        GameObject newObj = (GameObject)Resources.Load(playerPrefabs[i].name, typeof(GameObject));
        ((PlayerStatus)newObj.GetComponent(typeof(PlayerStatus))).instanceID = PlayerUtil.myID;
        Transform Fpoint = null;
        // "Blue" spawns at the object named "end"; "Red" and any other value use "spawn". If
        // GameObject.Find returns null, reading .transform throws.
        if (str == "Red")
        {
            Fpoint = GameObject.Find("spawn").transform;
        }
        else if (str == "Blue")
        {
            Fpoint = GameObject.Find("end").transform;
        }
        else
        {
            Fpoint = GameObject.Find("spawn").transform;
        }
        
        // A saved return position is used only for the same scene and the same player name, and
        // only when it is not the origin, so a point saved exactly at (0,0,0) is treated as no
        // point at all. The three saved fields are cleared after use, so the position applies
        // once.
        if (GameManager.reLevel == Application.loadedLevelName && pName == GameManager.rePlayerName
            && GameManager.rePosition != new Vector3(0, 0, 0))
        {
            obj = PhotonNetwork.Instantiate(playerPrefabs[i].name, GameManager.rePosition, Fpoint.transform.rotation, 0);
            GameManager.rePosition = new Vector3(0, 0, 0);
            GameManager.reLevel = string.Empty;
            GameManager.rePlayerName = string.Empty;
        }
        else
            obj = PhotonNetwork.Instantiate(playerPrefabs[i].name, Fpoint.position, Fpoint.transform.rotation, 0);
        // After one frame the UI camera goes behind other cameras, and clearing `async` and
        // `progress` ends Update's loading display.
        yield return null;
        camUI.depth = -10;
        async = null;
        progress = 0;
    }
    /// <summary>
    /// DontRequireReceiver means no error is raised when no component on the main character handles
    /// SetInstanceID.
    /// </summary>
    public virtual void SetPlayerInstanceID(int instanceID)
    {
        if (PlayerStatus.MainCharacter != null)
        PlayerStatus.MainCharacter.gameObject.SendMessage("SetInstanceID", instanceID, SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Spawns the networked prefab near `pos`. Random.Range with ints excludes its maximum, so the
    /// offset is x in -3..2 and z in -4..-2. Rotation comes from the object tagged "end" for "Blue"
    /// and "spawn" otherwise. Effect 166 is then spawned at the new object's transform, and the
    /// object is returned.
    /// </summary>
    public virtual GameObject CreatePlayerFuBen(int i, string str, string pName, Vector3 pos)
    {
        if (str == "Blue")
            respawn = GameObject.FindWithTag("end");
        else
            respawn = GameObject.FindWithTag("spawn");
        GameObject preSkill = null;
        preSkill = PhotonNetwork.Instantiate(playerPrefabsTiShen[i].name, pos + new Vector3(UnityEngine.Random.Range(-3, 3), 0, UnityEngine.Random.Range(-4, -1)), respawn.transform.rotation, 0);
         EffectGamepoolStatic.SpawnEffect(166,preSkill.transform);
        return preSkill;
    }
    /// <summary>
    /// Clears one pool per frame so the work is spread over several frames; each pool except the
    /// effect pool is skipped when its handle is unset.
    /// </summary>
    public virtual IEnumerator ClearAll()
    {
        EffectGamepoolStatic.Clear();
        yield return null;
        if (BuffefmanageStatic)
            BuffefmanageStatic.Clear();
        yield return null;
 
        if (FontpoolStatic)
            FontpoolStatic.Clear();
        yield return null;
 
        if (FuhaopoolStatic)
            FuhaopoolStatic.Clear();
        yield return null;
 
        if (PickpoolStatic)
            PickpoolStatic.Clear();

    }
	
	/// <summary>
	/// alljoy.DontJump is set first, then the coroutine loads scene 0 after one frame; isLoadGUI is
	/// reset immediately, before that load happens.
	/// </summary>
	public virtual void SongLoadOut()
	{
        if (typeof(alljoy) != null)
            alljoy.DontJump = true;
        StartCoroutine(myLoadLevel(0));
        isLoadGUI = false;
	}
    /// <summary>
    /// Expects `[0]` as a Resources prefab name and `[1]` as a value Convert.ToInt32 accepts; the
    /// ID is written into the loaded prefab asset.
    /// </summary>
    public virtual void PlayerprefabInit(object[] prefabInit)
    {
        GameObject newObj = (GameObject)Resources.Load((string)prefabInit[0], typeof(GameObject));
        ((PlayerStatus)newObj.GetComponent(typeof(PlayerStatus))).instanceID = Convert.ToInt32(prefabInit[1]);
    }

    /// <summary>
    /// Skipped on the zhucheng map type; otherwise the HP reaches the main character as a string.
    /// </summary>
    public virtual void AllResSynHealth(int curHP)
    {
        if (UIControl.mapType != MapType.zhucheng)
        {
            if (PlayerStatus.MainCharacter)
            {
                PlayerStatus.MainCharacter.gameObject.SendMessage("SynHealth", curHP.ToString(), SendMessageOptions.DontRequireReceiver);
            }

        }
    }
    /// <summary>
    /// Sends the first non-zero map ID in a fixed priority order, from nowSelectChannel down to
    /// BattlefieldinstanceID. Only the ID that was used is reset, so lower-priority IDs stay set
    /// for later calls. With none set, the ID is the three characters at index 3 of the scene name:
    /// "Map123" gives 123. Scene names shorter than 6 characters make Substring throw.
    /// </summary>
    public virtual void ClientAddToMap(Vector3 point)
    {
        if (UIControl.nowSelectChannel != 0)
        {
            ServerRequest.requestAddToMap(UIControl.nowSelectChannel, point);
            UIControl.nowSelectChannel = 0;
        }
        else if (UIControl.tempTeammapInstensID != 0)
        {
            ServerRequest.requestAddToMap(UIControl.tempTeammapInstensID, point);
            UIControl.tempTeammapInstensID = 0;
        }
        else if (UIControl.mTeamMapInsId != 0)
        {
            ServerRequest.requestAddToMap(UIControl.mTeamMapInsId, point);
            UIControl.mTeamMapInsId = 0;
        }
        else if (UIControl.InviteGoPVEID != 0)
        {
            ServerRequest.requestAddToMap(UIControl.InviteGoPVEID, point);
            UIControl.InviteGoPVEID = 0;
        }
        else if (UIControl.mapInstanceID != 0)
        {
            ServerRequest.requestAddToMap(UIControl.mapInstanceID, point);
            UIControl.mapInstanceID = 0;
        }
        else if (UIControl.BattlefieldinstanceID != string.Empty)
        {
            ServerRequest.requestAddToMap(int.Parse(UIControl.BattlefieldinstanceID), point);
            UIControl.BattlefieldinstanceID = string.Empty;
        }
        else
            ServerRequest.requestAddToMap(int.Parse(Application.loadedLevelName.Substring(3, 3)), point);
        // Runs whichever source supplied the map ID, then marks the client as added.
        AllManage.UICLStatic.DuiZHangGoFB();
        ServerRequest.isAddToMap = true;
    }
    /// <summary>
    /// `objs[1]` is the target's instance ID. The local player's ID resolves to the main character;
    /// any other ID tries AOI objects and then monsters. The whole array is forwarded as the
    /// message argument. The direct (int) casts require a boxed int, whereas the first comparison
    /// accepts anything Convert handles.
    /// </summary>
    public virtual void ResponseDamage(object[] objs)
    {
        if (Convert.ToInt32(objs[1]) == PlayerUtil.myID)
        {
            if (PlayerStatus.MainCharacter)
             go = PlayerStatus.MainCharacter.gameObject;
            
        }
        else
        {
            go = ObjectAccessor.getAOIObject((int)objs[1]);
            if (go == null)
            {
                go = MonsterHandler.GetInstance().FindMonsterByMonsterID((int)objs[1]);
            }
            
        }
        if(go)
        go.SendMessage("ResponseDamage", objs, SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Same lookup order as the response handlers; returns null when no main character, AOI object
    /// or monster matches.
    /// </summary>
    public virtual GameObject FindGameObjectByInstanceID(int instanceID)
    {
        GameObject go = null;
        if (instanceID == PlayerUtil.myID)
        {
            if ( PlayerStatus.MainCharacter)
            go = PlayerStatus.MainCharacter.gameObject;
        }
        else
        {
            go = ObjectAccessor.getAOIObject(instanceID);
            if (go == null)
            {
                go = MonsterHandler.GetInstance().FindMonsterByMonsterID(instanceID);
            }
 
        }
        return go;
    }
    /// <summary>
    /// Payload layout: `objs[0]` is the actor's instance ID, `objs[1]` a boxed int action code and
    /// `objs[2]` a string, with multiple fields separated by ';'. Any cast, parse or index error
    /// inside is swallowed by the empty catch, so a malformed message is dropped with no effect.
    /// </summary>
    public virtual void ResponseSyncAct(object[] objs)
    {
        try
        {
            if (Convert.ToInt32(objs[0]) == PlayerUtil.myID)
            {
                if (PlayerStatus.MainCharacter)
                 go = PlayerStatus.MainCharacter.gameObject;
            }
            else
            {
                go = ObjectAccessor.getAOIObject((int)objs[0]);
                if (go == null)
                {
                    go = MonsterHandler.GetInstance().FindMonsterByMonsterID((int)objs[0]);
                }
            }
            int act = (int)objs[1];
            string bet = (string)objs[2];
            string[] sBet = null;
            int[] iBet = null;
            if (go)
            {
                // Most branches skip actors for which PlayerUtil.isMine is true, so the local
                // player's own actions are not replayed. SetDirection, Behit, PlayEffect,
                // HitAnimation, PlaySelfAudio, ApplyBuff, PlayAnimat and FontEffect apply to every
                // actor.
                if (act == 4)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                    {
                        sBet = bet.Split(Fstr.ToCharArray());
                        go.SendMessage("SyncDidJump", sBet, SendMessageOptions.DontRequireReceiver);
                    }
                }
                else if (act == CommonDefine.ACT_SetDirection)
                {
                    sBet = bet.Split(Fstr.ToCharArray());
                    // Length > 2 requires at least three fields, and extra fields are ignored:
                    // "1.5;0;-2" becomes (1.5, 0, -2). float.Parse follows the current culture's
                    // decimal separator.
                    if (sBet.Length > 2)
                        go.SendMessage("setDirection", new Vector3(float.Parse(sBet[0]), float.Parse(sBet[1]), float.Parse(sBet[2])), SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_Behit)
                {
                    go.SendMessage("Behit", SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_PlayEffect)
                {
                    go.SendMessage("PlayEffect", int.Parse(bet), SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_HitAnimation)
                {
                    go.SendMessage("hitanimation", SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_PlaySelfAudio)
                {
                    go.SendMessage("PlaySelfAudio", int.Parse(bet), SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_ApplyBuff)
                {
                    // Needs at least four integer fields; a non-integer field makes
                    // ArrayStringToInt throw, and the outer catch drops the message.
                    iBet = ArrayStringToInt(bet.Split(Fstr.ToCharArray()));
                    if (iBet.Length > 3)
                        go.SendMessage("leachBuff", iBet, SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_ApplyBuff_Down)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("down", SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_ApplyBuff_Ground)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("Ground", SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_ApplyBuff_JiTui)
                {
                }
                else if (act == CommonDefine.ACT_PlayAnimat)
                {
                    go.SendMessage("PlayAnimat", bet, SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_PlaySynMax)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                    {
                        sBet = bet.Split(Fstr.ToCharArray());
                        // Requires at least 11 fields before ReturnSynMax is sent.
                        if (sBet.Length > 10)
                            go.SendMessage("ReturnSynMax", sBet, SendMessageOptions.DontRequireReceiver);
                    }
                }
                else if (act == CommonDefine.ACT_PlaySynAttr)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                    {
                        sBet = bet.Split(Fstr.ToCharArray());
                        if (sBet.Length > 10)
                            go.SendMessage("ReturnSynattr", sBet, SendMessageOptions.DontRequireReceiver);
                    }
                }
                else if (act == CommonDefine.ACT_PlayOnFight)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("RetrunOnFight", bet, SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_RideOn)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                    {
                        sBet = bet.Split(Fstr.ToCharArray());
                        if (sBet.Length > 1)
                            go.SendMessage("ReturnRideOn", sBet, SendMessageOptions.DontRequireReceiver);
                    }
                }
                else if (act == CommonDefine.ACT_RideOff)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("rideOff", SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_PlaybuffEffect)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                    {
                        iBet = ArrayStringToInt(bet.Split(Fstr.ToCharArray()));
                        if (iBet.Length > 3)
                            go.SendMessage("PlaybuffEffect", iBet, SendMessageOptions.DontRequireReceiver);
                    }
                }
                else if (act == CommonDefine.ACT_PlayskillEffect)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("PlayskillEffect", int.Parse(bet), SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_BigBoom)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                    {
                        sBet = bet.Split(Fstr.ToCharArray());
                        if (sBet.Length > 2)
                            go.SendMessage("ReturnBigBoom", sBet, SendMessageOptions.DontRequireReceiver);
                    }
                }
                else if (act == CommonDefine.ACT_Huandon)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                    {
                        sBet = bet.Split(Fstr.ToCharArray());
                        if (sBet.Length > 3)
                            go.SendMessage("Retrunhuandon", sBet, SendMessageOptions.DontRequireReceiver);
                    }
                }
                else if (act == CommonDefine.ACT_Showbody)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("ReturnShowbody", bet, SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_rideClose)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("rideClose", SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_PlayerSpawn)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("spawn", SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_Mover)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                    {
                        sBet = bet.Split(Fstr.ToCharArray());
                        // Fields are parsed as ints here, so a payload such as "1.5;0;2" throws
                        // and is dropped by the catch.
                        if (sBet.Length > 2)
                            go.SendMessage("mover", new Vector3(int.Parse(sBet[0]), int.Parse(sBet[1]), int.Parse(sBet[2])), SendMessageOptions.DontRequireReceiver);
                    }
                }
                else if (act == CommonDefine.ACT_ChangeWeapon)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("ChangeWeapon", int.Parse(bet), SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_GetAnimation)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("GetAnimation", SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_SyyAnimation)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("ChangeWeapon", bet, SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_CrossAnimation2)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("CrossAnimation2", bet, SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_CrossAnimation)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("CrossAnimation", bet, SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_PlayrideAnimation)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("PlayrideAnimation", bet, SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_synAspeed)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("synAspeed", float.Parse(bet), SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_RPCShowWeaponFirst)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                    {
                        sBet = bet.Split(Fstr.ToCharArray());
                        if (sBet.Length > 2)
                            go.SendMessage("ReturnRPCShowWeaponFirst", new Vector3(int.Parse(sBet[0]), int.Parse(sBet[1]), int.Parse(sBet[2])), SendMessageOptions.DontRequireReceiver);
                    }
                }
                else if (act == CommonDefine.ACT_RPCRemoveWeapon)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("RPCRemoveWeapon", int.Parse(bet), SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_lookTouRPC)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("lookTouRPC", int.Parse(bet), SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_ObjCloseAsType)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                    {
                        sBet = bet.Split(Fstr.ToCharArray());
                        if (sBet.Length > 1)
                            go.SendMessage("ReturnObjCloseAsType", sBet, SendMessageOptions.DontRequireReceiver);
                    }
                }
                else if (act == CommonDefine.ACT_PlayAnimation)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("PlayAnimation", bet, SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_CallObjectSoul)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("ReturnCallObjectSoul", bet, SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_ReMoveSoul)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("ReturnreMoveSoul", SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_SoulPlayEffect)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("RPCPlayEffect", bet, SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_SoulSyncAnimation)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("RPCSyncAnimation", bet, SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_SoulShoot)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                    {
                        sBet = bet.Split(Fstr.ToCharArray());
                        if (sBet.Length > 1)
                            go.SendMessage("RPCSoulShoot", sBet, SendMessageOptions.DontRequireReceiver);
                    }
                }
                else if (act == CommonDefine.ACT_SoulSkill)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                    {
                        sBet = bet.Split(Fstr.ToCharArray());
                        if (sBet.Length > 1)
                            go.SendMessage("RPCSoulSkill", sBet, SendMessageOptions.DontRequireReceiver);
                    }
                }
                else if (act == CommonDefine.ACT_SynMana)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("SynMana", bet, SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_Callloop)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("Callloop", bet, SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_changelayer)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("changelayer", bet, SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_skillContinue)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("changeskillContinue", bet, SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_roll)
                {
                    if (!PlayerUtil.isMine((int)objs[0]))
                        go.SendMessage("ReturnRoll", SendMessageOptions.DontRequireReceiver);
                }
                else if (act == CommonDefine.ACT_FontEffect)
                {
                    // Sent for the local player as well; `bet` must be a single integer.
                    go.SendMessage("ReturnFontEffect", int.Parse(bet), SendMessageOptions.DontRequireReceiver);
                }
            }
        }
        catch (Exception)
        {
 
        }
 
    }
    /// <summary>
    /// Writes "x;y;z" with the separator ResponseSyncAct splits on; numbers use the current
    /// culture's formatting.
    /// </summary>
    public static string Vector3ToString(Vector3 vec)
    {
        return string.Format("{0};{1};{2}", vec.x, vec.y, vec.z);
    }
    /// <summary>
    /// Converts element by element with int.Parse, throwing on the first non-integer. An empty
    /// array gives an empty result, but splitting an empty string yields one empty field, and that
    /// field throws.
    /// </summary>
    public static int[] ArrayStringToInt(string[] strs)
    {
        int[] ints = new int[strs.Length];
        for (int i = 0; i < strs.Length; i++)
        {
            ints[i] = int.Parse(strs[i]);
 
        }
        return ints;
    }
    /// <summary>
    /// Any exception from the lookup falls back to 20. The result is then clamped to 8..20, so 5
    /// becomes 8 and 30 becomes 20.
    /// </summary>
    public static int GetMapCostPower(string mapID, int nandu)
    {
        int power = 0;
        try
        {
            power = AllManage.dungclStatic.GetMapLevelAsMapID(mapID,nandu);
        }
        catch (Exception)
        {
            power = 20;
        }
        power = Mathf.Clamp(power, 8, 20);
        return power;
    }

    /// <summary>
    /// Saves the target and first leaves an activity scene if the current scene is one. When
    /// boolTeamHeadYes is set and the target matches neither stored team map ID, a confirmation
    /// dialog is shown instead of loading. Its answers call RealAllLoadLevelYes or
    /// RealAllLoadLevelNo on this object. Every direct load waits for all touches to lift, then
    /// clears isAddToMap and the AOI objects.
    /// </summary>
    public IEnumerator AllLoadLevel(string level)
    {
        useRealLevel = level;
        if (IsActivity())
        {
            ServerRequest.requestActivityExit();
        }
        if (UIControl.boolTeamHeadYes)
        {
            if (CanRealGoLevel1() || CanRealGoLevel2())
            {
                while (Input.touchCount != 0)
                    yield return null;
                ServerRequest.isAddToMap = false;
                ObjectAccessor.clearAOIObject();
                Application.LoadLevel(level);
            }
            else
            {
                AllManage.qrStatic.ShowQueRen1(gameObject, "RealAllLoadLevelYes", "RealAllLoadLevelNo", AllManage.AllMge.Loc.Get("info1142"));
            }
        }
        else
        {
            while (Input.touchCount != 0)
                yield return null;
            ServerRequest.isAddToMap = false;
            ObjectAccessor.clearAOIObject();
            Application.LoadLevel(level);
        }
        
    }
    /// <summary>
    /// True when characters 3..5 of the current scene name are one of six fixed codes; names
    /// shorter than 6 characters make Substring throw.
    /// </summary>
    public virtual bool IsActivity()
    {
        if (Application.loadedLevelName.Substring(3, 3) == "712"
            || Application.loadedLevelName.Substring(3, 3) == "713"
            || Application.loadedLevelName.Substring(3, 3) == "911"
            || Application.loadedLevelName.Substring(3, 3) == "912"
            || Application.loadedLevelName.Substring(3, 3) == "411"
            || Application.loadedLevelName.Substring(3, 3) == "421")
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Compares Loading.Level's characters 3..5 with the ID's first three characters, and
    /// Loading.nandu with the ID's fifth character; the fourth character is never checked. An empty
    /// ID short-circuits to false, but a non-empty ID shorter than 5 characters throws.
    /// </summary>
    public bool CanRealGoLevel1()
    {
        if (UIControl.TeamHeadYesOKmapid.Length > 0 && Loading.Level.Substring(3, 3) == UIControl.TeamHeadYesOKmapid.Substring(0, 3) && Loading.nandu == UIControl.TeamHeadYesOKmapid.Substring(4, 1))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Same test as CanRealGoLevel1, made against tempTeamPlayerGoMapID.
    /// </summary>
    public bool CanRealGoLevel2()
    {
        if (UIControl.tempTeamPlayerGoMapID.Length > 0 && Loading.Level.Substring(3, 3) == UIControl.tempTeamPlayerGoMapID.Substring(0, 3) && Loading.nandu == UIControl.tempTeamPlayerGoMapID.Substring(4, 1))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Runs when the dialog is confirmed. It waits for touches to lift, removes the temporary team
    /// (RemoveTempTeam when boolTeamHeadYes is set, TempTeamPlayerRemove otherwise), and then loads
    /// the level that AllLoadLevel saved.
    /// </summary>
    public IEnumerator RealAllLoadLevelYes()
    {
        while (Input.touchCount != 0)
            yield return null;
        if (UIControl.boolTeamHeadYes)
        {
            InRoom.GetInRoomInstantiate().RemoveTempTeam();
        }
        else
        {
            InRoom.GetInRoomInstantiate().TempTeamPlayerRemove();
        }
        ServerRequest.isAddToMap = false;
        ObjectAccessor.clearAOIObject();
        Application.LoadLevel(useRealLevel);
    }
    /// <summary>
    /// Named as the No callback in AllLoadLevel; declining keeps the current scene and leaves
    /// useRealLevel as it was.
    /// </summary>
    public void RealAllLoadLevelNo()
    {
    }

    /// <summary>
    /// Forwards the whole array to the main character and does nothing when there is none.
    /// </summary>
    public void ReciveJitui(object[] objects)
    {
        if (PlayerStatus.MainCharacter)
        PlayerStatus.MainCharacter.gameObject.SendMessage("ReciveJitui", objects, SendMessageOptions.DontRequireReceiver);
    }

	/// <summary>
	/// Types 1 to 7 map to sprite names; 0 and any other value give an empty string. The choice of
	/// atlas for each type is made in GetTaskRewardAtlasAsType, so the two switches must stay in
	/// step.
	/// </summary>
	public string GetTaskRewardIconAsType(int type)
	{
		string icon = string.Empty;
		switch (type)
		{
		case 0:
			icon = string.Empty;
			break;
		case 1:
			icon = "EXP";
			break;
		case 2:
			icon = "UIM_Glory";
			break;
		case 3:
			icon = "UIM_Activity_Values";
			break;
		case 4:
			icon = "GHGX_icon";
			break;
		case 5:
			icon = "UIM_Imperial_Crown";
			break;
		case 6:
			icon = "YXhuizhang";
			break;
		case 7:
			icon = "ZFhuizhang";
			break;
		default:
			break;
		}
		return icon;
	}
	
	/// <summary>
	/// Types 1, 6 and 7 use atlasGround and types 2 to 5 use atlasBase; 0 and unknown types give
	/// null.
	/// </summary>
	public UIAtlas GetTaskRewardAtlasAsType(int type)
	{
		UIAtlas atlas = null;
		switch (type)
		{
		case 0:
			atlas = null;
			break;
		case 1:
			atlas = atlasGround;
			break;
		case 2:
			atlas = atlasBase;
			break;
		case 3:
			atlas = atlasBase;
			break;
		case 4:
			atlas = atlasBase;
			break;
		case 5:
			atlas = atlasBase;
			break;
		case 6:
			atlas = atlasGround;
			break;
		case 7:
			atlas = atlasGround;
			break;
		default:
			break;
		}
		return atlas;
	}
	
	/// <summary>
	/// An index outside atlasRect, or an unset array, throws inside the try and returns
	/// Vector2.zero.
	/// </summary>
	public UnityEngine.Vector2 GetTaskRewardRectAsType(int type)
	{
		
		try {
			return atlasRect[type];
		} catch (Exception) {
			return UnityEngine.Vector2.zero;
		}
		
	}

	/// <summary>
	/// Scans the item table in order and parses the ItemValue of the first row whose ItemID text
	/// equals `stoneID`. It returns 0 when no row matches, and a non-integer ItemValue throws to
	/// the caller.
	/// </summary>
	public int GetHoleDescription(string stoneID)
	{
		int stoneValue = 0;
		foreach (YuanRow row in InventoryControl.GameItem.Rows)
		{
			if (row["ItemID"].YuanColumnText == stoneID)
			{
				stoneValue = int.Parse(row["ItemValue"].YuanColumnText);
				break;
			}
		}
		return stoneValue;
	}
}
