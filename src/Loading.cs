/*
 * Drives a loading screen that settles on a Photon room name, joins or creates that room, and then
 * loads the target scene asynchronously while showing progress. The static fields carry the
 * request across scene loads: newLoading1 builds LoadingStr from Level, nandu and one of
 * YaoQingStr, loadstr, TeamID or PlayerName. Start resets network and arena state and hands off to
 * newLoading1, and Photon callbacks (OnJoinedLobby, OnJoinedRoom, OnPhotonJoinRoomFailed,
 * OnDisconnectedFromPhoton) continue the flow. OnJoinedRoom leads through MoveToGameScene1 to
 * loadScene, which sets isLoading so the other coroutines stop at their next check. Update then
 * turns the async progress into a percentage label and a fill bar.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections.Generic;
using UnityScript.Lang;

[Serializable]
public class Loading : MonoBehaviour
{
    /// <summary>
    /// When true, Start skips everything else and only loads the "Loading 1" scene.
    /// </summary>
    public bool isLevel1;

    /// <summary>
    /// Set by loadScene; Update polls it for progress and does no progress work while it is null.
    /// </summary>
    public AsyncOperation async;

    /// <summary>
    /// Async progress scaled to 0–100 and truncated, e.g. 0.445 becomes 44.
    /// </summary>
    public int progress;

    /// <summary>
    /// Set when the request came through loadstr; newLoading1 then enters the room through InRoom
    /// instead of searching the room list.
    /// </summary>
    private bool isPVP;

    public UILabel LabelText;

    /// <summary>
    /// Pass counter shared by PVPJoin, OnJoinedLobby and OnPhotonJoinRoomFailed; the first two
    /// reset it to zero, the last only increments it and disconnects once it reaches 6.
    /// </summary>
    public int times;

    public UILabel LabelHelp;

    [NonSerialized]
    public static int AgainTimes;

    /// <summary>
    /// Zeroed in Start and incremented on each loadScene call; static, so it persists across scene
    /// loads.
    /// </summary>
    [NonSerialized]
    public static int loadTimes;

    /// <summary>
    /// One-shot flag: Start clears it and goes straight to loadScene, bypassing room selection.
    /// </summary>
    [NonSerialized]
    public static bool isLogin;

    /// <summary>
    /// Set when LoadingStr was taken from YaoQingStr; such a name gets no ";0" suffix appended.
    /// </summary>
    private bool isYaoQing;

    /// <summary>
    /// When true, newLoading1 takes the offline branch; Start, Update and the disconnect handler
    /// set it before starting newLoading1, and loadScene also reads it when deciding whether to
    /// load the GUI.
    /// </summary>
    public bool canOffLine;

    /// <summary>
    /// Separator characters RoomNamePlus splits room names on.
    /// </summary>
    private string Fstr;

    [NonSerialized]
    public static int returnTimes;

    /// <summary>
    /// Set by PVPJoin before its own disconnect so that OnDisconnectedFromPhoton leaves the scene
    /// alone.
    /// </summary>
    public bool canLoad;

    /// <summary>
    /// Set once loadScene starts; the coroutines and callbacks that check it return early, so their
    /// joins, creates and disconnects stop once the async load has begun.
    /// </summary>
    public bool isLoading;

    public UILabel LabelLoading;

    /// <summary>
    /// Fill bar whose fillAmount Update sets from progress.
    /// </summary>
    public UIFilledSprite XueTiao;

    public float ff;

    public GameObject button;

    /// <summary>
    /// Deadline in Time.time seconds, ten seconds after Start; Update starts newLoading1 with
    /// canOffLine once it has passed.
    /// </summary>
    public int ptime;

    /// <summary>
    /// Divisor mapping raw progress to the displayed percentage: 0.89, or 1 for Login-2.
    /// </summary>
    private float useF;

    /// <summary>
    /// Divisor for the fill bar: 89, or 100 for Login-2.
    /// </summary>
    private int useF1;

    /// <summary>
    /// Percentage shown in LabelLoading.
    /// </summary>
    private int useChu;

    public bool duankai;

    /// <summary>
    /// Set by loadScene; MoveToGameScene1 returns at once when it is already set.
    /// </summary>
    public bool oneLoad;

    public Loading()
    {
        this.Fstr = ";";
    }

    /// <summary>
    /// Target scene name. Apart from "Login-1", "Login-2" and "Map200", its fourth character is
    /// parsed as a digit to choose how the room name is built.
    /// </summary>
    [NonSerialized]
    public static string Level = string.Empty;

    /// <summary>
    /// Room name built by newLoading1 and used for joins and creates; RoomNamePlus rewrites the
    /// number after its ';' when a room is full.
    /// </summary>
    [NonSerialized]
    public static string LoadingStr = string.Empty;

    [NonSerialized]
    public static string TeamID = string.Empty;

    [NonSerialized]
    public static string loadstr = string.Empty;

    [NonSerialized]
    public static string PlayerName = string.Empty;

    /// <summary>
    /// Start defaults it to "1" when empty; it becomes part of the room name and is cleared before
    /// a scene load.
    /// </summary>
    [NonSerialized]
    public static string nandu = string.Empty;

    [NonSerialized]
    public static string useNandu = string.Empty;

    /// <summary>
    /// Copy of the room name taken at the end of newLoading1's naming step; OnJoinedLobby searches
    /// for it, and reruns newLoading1 while it is empty.
    /// </summary>
    [NonSerialized]
    public static string DaTingLoadingStr = string.Empty;

    /// <summary>
    /// When non-empty and the level qualifies, used as the room name and then cleared, so it
    /// applies to one load only.
    /// </summary>
    [NonSerialized]
    public static string YaoQingStr = string.Empty;

    /// <summary>
    /// Replaced in Start by the table from YuanUnityPhoton; a random row's HelpTip column fills
    /// LabelHelp.
    /// </summary>
    [NonSerialized]
    public static yuan.YuanMemoryDB.YuanTable GameHelp = new yuan.YuanMemoryDB.YuanTable("GameHelp1", "id");

    /// <summary>
    /// Receives LoadingStr at the start of each newLoading1 run, before that name is rebuilt.
    /// </summary>
    [NonSerialized]
    public static string nowRoomName = string.Empty;

    /// <summary>
    /// Exits early for isLevel1 or isLogin; otherwise resets per-run state, makes sure the client
    /// is neither in offline mode nor in a room, and then either loads Login-1 or hands off to
    /// newLoading1.
    /// </summary>
    public virtual System.Collections.IEnumerator Start()
    {
        bool c = true;
        this.canOffLine = true;
        if (this.isLevel1)
        {
            this.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
            yield break;
        }
        if (Loading.Level == "Login-1")
            DungeonControl.ReLevel = string.Empty;
        InRoom.GetInRoomInstantiate().ClearLookPlayer();
        DungeonControl.alreadyRewards = false;
        this.ptime = (int)(UnityEngine.Time.time + 10);
        if (Loading.isLogin)
        {
            Loading.isLogin = false;
            this.StartCoroutine_Auto(this.loadScene());
            yield break;
        }
        ItemMove.itemMove = false;
        alljoy.DontJump = false;
        // Default when no value was set; useNandu keeps this run's value after newLoading1 or
        // MoveToGameScene1 clears nandu.
        if (Loading.nandu == string.Empty)
            Loading.nandu = "1";
        Loading.useNandu = Loading.nandu;
        AllResources ar = (AllResources)UnityEngine.Object.FindObjectOfType(typeof(AllResources));
        this.StartCoroutine_Auto(ar.ClearAll());
        DungeonControl.staticRoomSP = new ExitGames.Client.Photon.Hashtable();
        ArenaControl.staticRoomArean = new ExitGames.Client.Photon.Hashtable();
        PhotonNetwork.DoClearYuanList();
        ArenaControl.ArenaIng = true;
        ArenaControl.isArenaRed = false;
        ArenaControl.isArenaBlue = false;
        ArenaControl.RedTeam = null;
        ArenaControl.BlueTeam = null;
        Resources.UnloadUnusedAssets();
        Loading.GameHelp = YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytHelp;
        // Random.Range's int overload excludes the upper bound, so the index stays inside Rows; a
        // null or empty table leaves the label unchanged.
        if (Loading.GameHelp != null && Loading.GameHelp.Rows != null && Loading.GameHelp.Rows.Count > 0 && (bool)this.LabelHelp)
            this.LabelHelp.text = Loading.GameHelp.Rows[UnityEngine.Random.Range(0, Loading.GameHelp.Rows.Count)]["HelpTip"].YuanColumnText;
        Loading.DaTingLoadingStr = string.Empty;
        Loading.loadTimes = 0;
        // c is true, so this is the offline case: leave offline mode and disconnect before a real
        // connection is made.
        if (PhotonNetwork.offlineMode == c)
        {
            PhotonNetwork.offlineMode = false;
            PhotonNetwork.offlineMode_inRoom = false;
            PhotonNetwork.Disconnect();
            // AllMge.Keys collects the current label text plus a message key, and
            // SetLabelLanguageAsID writes the localized result into LabelText; the same pattern
            // recurs below. An exception reloads the current scene.
            try
            {
                AllManage.AllMge.Keys.Clear();
                AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(this.LabelText.text, "\n"));
                AllManage.AllMge.Keys.Add("messages137");
                AllManage.AllMge.SetLabelLanguageAsID(this.LabelText);
            }
            catch (Exception)
            {
                Application.LoadLevel(Application.loadedLevel);
            }
        }
        else if (PhotonNetwork.room != null)
        {
            PhotonNetwork.LeaveRoom();
            this.LabelText.text = RuntimeServices.op_Addition(this.LabelText.text, RuntimeServices.op_Addition("\n", AllManage.AllMge.Loc.Get("messages137")));
            // Waits frame by frame until the leave completes, so newLoading1 never starts while
            // still inside the old room.
            while (PhotonNetwork.room != null)
                yield return null;
        }
        yield return null;
        if (Loading.Level == "Login-1")
            Application.LoadLevel("Login-1");
        else
        {
            // Shared with OnDisconnectedFromPhoton. Starting from 0, values 1 and 2 start
            // newLoading1 directly; at 3 the counter resets to 0 and canOffLine is set first.
            Loading.returnTimes++;
            if (Loading.returnTimes > 2)
            {
                Loading.returnTimes = 0;
                this.canOffLine = true;
                this.StartCoroutine_Auto(this.newLoading1());
                yield break;
            }
            this.StartCoroutine_Auto(this.newLoading1());
        }
    }

    /// <summary>
    /// Picks offline or online mode, then while connected composes LoadingStr, and finally either
    /// disconnects and loads Login-1 or finds a room with a free slot and joins it.
    /// </summary>
    public virtual System.Collections.IEnumerator newLoading1()
    {
        Loading.nowRoomName = Loading.LoadingStr;
        int chongshi = 0;
        bool isOffLine = false;
        isOffLine = true;
        // Offline branch: sets both offline flags and starts MoveToGameScene1, which waits for
        // PhotonNetwork.room before loading.
        if (Loading.Level == "Map200" || isOffLine || this.canOffLine)
        {
            PhotonNetwork.offlineMode = true;
            PhotonNetwork.offlineMode_inRoom = true;
            this.StartCoroutine_Auto(this.MoveToGameScene1());
        }
        else
        {
            PhotonNetwork.offlineMode = false;
            PhotonNetwork.offlineMode_inRoom = false;
            // Up to three connection attempts; after each the wait is 2 + chongshi seconds, so 3,
            // 4, then 5 seconds. The loop also keeps waiting while a connection is still in
            // progress.
            while (chongshi < 3 && (!PhotonNetwork.connected || PhotonNetwork.connectionState == ConnectionState.Connecting))
            {
                try
                {
                    if (!PhotonNetwork.connected && PhotonNetwork.connectionState != ConnectionState.Connecting)
                    {
                        AllManage.AllMge.Keys.Clear();
                        AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(this.LabelText.text, "\n"));
                        AllManage.AllMge.Keys.Add("messages131");
                        AllManage.AllMge.SetLabelLanguageAsID(this.LabelText);
                        this.LabelText.text = RuntimeServices.op_Addition(this.LabelText.text, RuntimeServices.op_Addition("\n", "正在建立连接_"));
                        chongshi++;
                        // Only the host part before ':' is used; the port passed to Connect is
                        // fixed at 5055.
                        string txtServerIP = PlayerPrefs.GetString("InAppServerIP", "203.0.113.10:5055");
                        string charIP = ":";
                        string IP = txtServerIP.Split(charIP.ToCharArray())[0];
                        PhotonNetwork.Connect(IP, 5055, "Master", "1.0");
                    }
                }
                catch (Exception)
                {
                    Application.LoadLevel(Application.loadedLevel);
                }
                yield return new WaitForSeconds(2 + chongshi);
            }
        }
        try
        {
            if (PhotonNetwork.connected)
            {
                AllManage.AllMge.Keys.Clear();
                AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(this.LabelText.text, "\n"));
                AllManage.AllMge.Keys.Add("messages132");
                AllManage.AllMge.SetLabelLanguageAsID(this.LabelText);
            }
            else
            {
                AllManage.AllMge.Keys.Clear();
                AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(this.LabelText.text, "\n"));
                AllManage.AllMge.Keys.Add("messages133");
                AllManage.AllMge.SetLabelLanguageAsID(this.LabelText);
                // Still not connected: fall back to offline mode and end this run.
                this.OfflineMode();
                yield break;
            }
            PlayerInfo.canInviteGoPVE = false;
            // && binds tighter than ||, so the level test is a single term: a non-login level
            // whose fourth character parses above 1.
            if (Loading.loadstr != string.Empty || Loading.TeamID != string.Empty || Loading.Level != "Login-1" && Loading.Level.Length > 3 && UnityBuiltins.parseInt(Loading.Level.Substring(3, 1)) > 1 || Loading.YaoQingStr != string.Empty)
            {
                // Login-1 and levels whose fourth character is 1 or 7 get the fixed suffix "11".
                // Otherwise the first non-empty source wins, in the order YaoQingStr, loadstr,
                // TeamID, then PlayerName.
                if (Loading.Level != "Login-1" && UnityBuiltins.parseInt(Loading.Level.Substring(3, 1)) != 1 && UnityBuiltins.parseInt(Loading.Level.Substring(3, 1)) != 7)
                {
                    if (Loading.YaoQingStr != string.Empty)
                    {
                        Loading.LoadingStr = Loading.YaoQingStr.ToString();
                        Loading.YaoQingStr = string.Empty;
                        this.isYaoQing = true;
                        PlayerInfo.canInviteGoPVE = true;
                    }
                    else if (Loading.loadstr != string.Empty)
                    {
                        this.isPVP = true;
                        // With Level "Map200" and nandu "1", the name is "Map2001" followed by
                        // loadstr.
                        Loading.LoadingStr = RuntimeServices.op_Addition(RuntimeServices.op_Addition(Loading.Level, Loading.nandu), Loading.loadstr);
                    }
                    else if (Loading.TeamID != string.Empty)
                        Loading.LoadingStr = RuntimeServices.op_Addition(RuntimeServices.op_Addition(Loading.Level, Loading.nandu), Loading.TeamID);
                    else
                    {
                        PlayerInfo.canInviteGoPVE = true;
                        Loading.LoadingStr = RuntimeServices.op_Addition(RuntimeServices.op_Addition(Loading.Level, Loading.nandu), Loading.PlayerName);
                    }
                }
                else
                    Loading.LoadingStr = RuntimeServices.op_Addition(Loading.Level, "11");
            }
            else
                Loading.LoadingStr = RuntimeServices.op_Addition(Loading.Level, "11");
            // For levels whose fourth character is 1, the first inventory row's PlayerName is
            // appended when the HideOtherPlayers preference is 1.
            if (UnityBuiltins.parseInt(Loading.Level.Substring(3, 1)) == 1 && PlayerPrefs.GetInt("HideOtherPlayers", 0) == 1)
                Loading.LoadingStr = RuntimeServices.op_Addition(Loading.LoadingStr, InventoryControl.yt.Rows[0]["PlayerName"].YuanColumnText);
            // Non-invitation names end in ";0", the number RoomNamePlus later increments:
            // "Map2001P;0" becomes "Map2001P;1".
            if (!this.isYaoQing)
                Loading.LoadingStr = RuntimeServices.op_Addition(Loading.LoadingStr, ";0");
            PlayerInfo.mapName = Loading.LoadingStr.ToString();
            // The room a reconnect (ReLian) rejoins.
            ReLian.LoadingStr = Loading.LoadingStr;
            Loading.DaTingLoadingStr = Loading.LoadingStr.ToString();
        }
        catch (Exception)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
        if (Loading.Level == "Login-1")
        {
            // Each isLoading check ends this run if a scene load began meanwhile, for example
            // through OnJoinedRoom.
            if (this.isLoading)
                yield break;
            // Disconnects and waits until fully offline before loading Login-1; the request
            // statics are cleared so the next load starts from a fresh request.
            PhotonNetwork.Disconnect();
            while (PhotonNetwork.connected || PhotonNetwork.connectionState == ConnectionState.Disconnecting)
            {
                try
                {
                    AllManage.AllMge.Keys.Clear();
                    AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(this.LabelText.text, "\n"));
                    AllManage.AllMge.Keys.Add("messages134");
                    AllManage.AllMge.SetLabelLanguageAsID(this.LabelText);
                }
                catch (Exception)
                {
                    Application.LoadLevel(Application.loadedLevel);
                }
                yield return null;
            }
            if (this.isLoading)
                yield break;
            try
            {
                AllManage.AllMge.Keys.Clear();
                AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(this.LabelText.text, "\n"));
                AllManage.AllMge.Keys.Add("messages135");
                AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(Loading.Level, string.Empty));
                AllManage.AllMge.SetLabelLanguageAsID(this.LabelText);
                Loading.loadstr = string.Empty;
                Loading.nandu = string.Empty;
                Loading.LoadingStr = string.Empty;
                Loading.YaoQingStr = string.Empty;
                PhotonNetwork.LoadLevel(Loading.Level);
            }
            catch (Exception)
            {
                Application.LoadLevel(Application.loadedLevel);
            }
        }
        else
        {
            if (this.isLoading)
                yield break;
            // Requests built from loadstr go through InRoom.InGameRoom instead of the room-list
            // search below.
            if (this.isPVP)
            {
                InRoom.GetInRoomInstantiate().InGameRoom(Loading.LoadingStr);
                ReLian.LoadingStr = Loading.LoadingStr;
            }
            else
            {
                try
                {
                    AllManage.AllMge.Keys.Clear();
                    AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(this.LabelText.text, "\n"));
                    AllManage.AllMge.Keys.Add("messages136");
                    AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Loading.LoadingStr, " == "), PhotonNetwork.connected));
                    AllManage.AllMge.SetLabelLanguageAsID(this.LabelText);
                }
                catch (Exception)
                {
                    Application.LoadLevel(Application.loadedLevel);
                }
                ReLian.LoadingStr = Loading.LoadingStr;
                bool boolplus = false;
                int roomIndex = 0;
                RoomInfo[] rooms = PhotonNetwork.GetRoomList();
                // A listed room with this name and a free slot is joined directly; a full one
                // starts the suffix walk below; if no listed room has the name, boolplus stays
                // false and the join happens after the loop.
                for (int roomCount = rooms.Length; roomIndex < roomCount; roomIndex++)
                    if (rooms[roomIndex].name == Loading.LoadingStr)
                    {
                        boolplus = true;
                        if (rooms[roomIndex].playerCount >= BtnGameManager.roomPlayerNum)
                        {
                            Loading.LoadingStr = this.RoomNamePlus(Loading.LoadingStr, 1);
                            boolplus = false;
                            // One pass per frame: if the current name is listed and full it moves
                            // to the next number, and the rest of the same list is checked against
                            // the new name. The walk ends when the name is unlisted or has a free
                            // slot; with ";0", ";1" and ";2" full and ";3" unlisted, it settles on
                            // ";3".
                            while (!boolplus)
                            {
                                try
                                {
                                    bool yesHaveNoom = false;
                                    int innerIndex = 0;
                                    RoomInfo[] innerRooms = PhotonNetwork.GetRoomList();
                                    for (int innerCount = innerRooms.Length; innerIndex < innerCount; innerIndex++)
                                        if (innerRooms[innerIndex] != null && innerRooms[innerIndex].name == Loading.LoadingStr)
                                        {
                                            yesHaveNoom = true;
                                            if (innerRooms[innerIndex].playerCount >= BtnGameManager.roomPlayerNum)
                                                Loading.LoadingStr = this.RoomNamePlus(Loading.LoadingStr, 1);
                                            else
                                                boolplus = true;
                                        }
                                    if (!yesHaveNoom)
                                        boolplus = true;
                                }
                                catch (Exception)
                                {
                                    Application.LoadLevel(Application.loadedLevel);
                                }
                                yield return null;
                            }
                            PhotonNetwork.JoinRoom(Loading.LoadingStr, true);
                        }
                        else
                            PhotonNetwork.JoinRoom(Loading.LoadingStr, true);
                    }
                // Reached with boolplus false only when no listed room had the name.
                if (!boolplus)
                    PhotonNetwork.JoinRoom(Loading.LoadingStr, true);
            }
        }
    }

    /// <summary>
    /// Adds plus to the number after the first ';' and rebuilds "prefix;number"; any parts after a
    /// second ';' are dropped. ("Map2001P;2", 1) gives "Map2001P;3" and ("a;2;x", 1) gives "a;3".
    /// If parsing the number throws, the suffix becomes "1".
    /// </summary>
    public virtual string RoomNamePlus(string roomName, int plus)
    {
        string[] roomNames = null;
        roomNames = roomName.Split(this.Fstr.ToCharArray());
        try
        {
            roomNames[1] = (UnityBuiltins.parseInt(roomNames[1]) + plus).ToString();
        }
        catch (Exception)
        {
            roomNames[1] = "1";
        }
        roomName = RuntimeServices.op_Addition(RuntimeServices.op_Addition(roomNames[0], ";"), roomNames[1]);
        return roomName;
    }

    /// <summary>
    /// Creates the room under LoadingStr with a limit of roomPlayerNum + 5 players, records it in
    /// ReLian and reports it on LabelText; does nothing once loading has begun.
    /// </summary>
    public virtual void PVPCreate()
    {
        if (this.isLoading)
            return;
        PhotonNetwork.CreateRoom(Loading.LoadingStr, true, true, BtnGameManager.roomPlayerNum + 5);
        ReLian.LoadingStr = Loading.LoadingStr;
        AllManage.AllMge.Keys.Clear();
        AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(this.LabelText.text, "\n"));
        AllManage.AllMge.Keys.Add("messages139");
        AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(Loading.LoadingStr, string.Empty));
        AllManage.AllMge.SetLabelLanguageAsID(this.LabelText);
    }

    /// <summary>
    /// Returns to the "Loading 1" scene unless a scene load has already begun.
    /// </summary>
    public virtual void GoMenu()
    {
        if (this.isLoading)
            return;
        this.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
    }

    public virtual System.Collections.IEnumerator PVPJoin()
    {
        this.times = 0;
        bool @bool = false;
        if (this.isLoading)
            yield break;
        while (true)
        {
            this.times++;
            int roomIndex = 0;
            RoomInfo[] rooms = PhotonNetwork.GetRoomList();
            int roomCount = rooms.Length;
            while (roomIndex < roomCount)
            {
                if (this.isLoading)
                    yield break;
                if (rooms[roomIndex].name == Loading.LoadingStr)
                {
                    @bool = true;
                    if (rooms[roomIndex].playerCount >= BtnGameManager.roomPlayerNum)
                    {
                        Loading.LoadingStr = this.RoomNamePlus(Loading.LoadingStr, 1);
                        @bool = false;
                        while (!@bool)
                        {
                            bool yesHaveNoom = false;
                            int innerIndex = 0;
                            RoomInfo[] innerRooms = PhotonNetwork.GetRoomList();
                            for (int innerCount = innerRooms.Length; innerIndex < innerCount; innerIndex++)
                                if (innerRooms[innerIndex].name == Loading.LoadingStr)
                                {
                                    yesHaveNoom = true;
                                    if (innerRooms[innerIndex].playerCount >= BtnGameManager.roomPlayerNum)
                                        Loading.LoadingStr = this.RoomNamePlus(Loading.LoadingStr, 1);
                                    else
                                        @bool = true;
                                }
                            if (!yesHaveNoom)
                                @bool = true;
                            yield return null;
                        }
                        PhotonNetwork.JoinRoom(Loading.LoadingStr, true);
                    }
                    else
                        PhotonNetwork.JoinRoom(Loading.LoadingStr, true);
                }
                roomIndex++;
            }
            if (!@bool)
                PhotonNetwork.JoinRoom(Loading.LoadingStr, true);
            AllManage.AllMge.Keys.Clear();
            AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(this.LabelText.text, "\n"));
            AllManage.AllMge.Keys.Add("messages140");
            AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.times, " == "), Loading.LoadingStr));
            AllManage.AllMge.SetLabelLanguageAsID(this.LabelText);
            yield return new WaitForSeconds(4);
            if (this.times >= 10)
            {
                break;
            }
        }
        if (this.isLoading)
            yield break;
        // No pass saw the name: create it with roomPlayerNum + 5 slots.
        if (!@bool)
        {
            ReLian.LoadingStr = Loading.LoadingStr;
            PhotonNetwork.CreateRoom(Loading.LoadingStr, true, true, BtnGameManager.roomPlayerNum + 5);
            AllManage.AllMge.Keys.Clear();
            AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(this.LabelText.text, "\n"));
            AllManage.AllMge.Keys.Add("messages139");
            AllManage.AllMge.Keys.Add(Loading.LoadingStr);
            AllManage.AllMge.SetLabelLanguageAsID(this.LabelText);
        }
        else
        {
            // The name was seen: disconnect, then restart newLoading1 from DungeonControl.ReLevel.
            // canLoad is set first so OnDisconnectedFromPhoton leaves the restart to the code
            // below.
            PhotonNetwork.Disconnect();
            this.canLoad = true;
            while (PhotonNetwork.connected || PhotonNetwork.connectionState == ConnectionState.Disconnecting)
            {
                AllManage.AllMge.Keys.Clear();
                AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(this.LabelText.text, "\n"));
                AllManage.AllMge.Keys.Add("messages134");
                AllManage.AllMge.SetLabelLanguageAsID(this.LabelText);
                yield return null;
            }
            if (this.isLoading)
                yield break;
            Loading.loadstr = string.Empty;
            Loading.nandu = string.Empty;
            Loading.LoadingStr = string.Empty;
            Loading.Level = DungeonControl.ReLevel;
            AllManage.AllMge.Keys.Clear();
            AllManage.AllMge.Keys.Add("messages076");
            AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(DungeonControl.ReLevel, string.Empty));
            AllManage.AllMge.SetLabelLanguageAsID(this.LabelText);
            this.StartCoroutine_Auto(this.newLoading1());
        }
    }

    /// <summary>
    /// Sets Photon to offline mode and returns to "Loading 1"; newLoading1 calls it when no
    /// connection could be made.
    /// </summary>
    public virtual void OfflineMode()
    {
        PhotonNetwork.offlineMode = true;
        this.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
    }

    /// <summary>
    /// GUI loading starts alongside when AllResources.ar exists and either canOffLine is set or
    /// Level is not a login scene. A coroutine runs synchronously up to its first yield, so oneLoad
    /// and isLoading are already true when the caller's StartCoroutine returns.
    /// </summary>
    public virtual System.Collections.IEnumerator loadScene()
    {
        if ((UnityEngine.Object)AllResources.ar != (UnityEngine.Object)null && (this.canOffLine || Loading.Level != "Login-1" && Loading.Level != "Login-2"))
            this.StartCoroutine_Auto(AllResources.ar.LoadGUI(this.gameObject));
        this.oneLoad = true;
        Loading.loadTimes++;
        this.isLoading = true;
        Debug.Log(RuntimeServices.op_Addition("alex-----加载场景:", Loading.Level));
        this.async = Application.LoadLevelAsync(Loading.Level);
        yield return this.async;
    }

    /// <summary>
    /// While async is set, converts its progress into the percentage label and the fill bar on
    /// every frame.
    /// </summary>
    public virtual void Update()
    {
        if (this.async != null)
        {
            this.progress = (int)((float)this.async.progress * 100);
            if (Loading.Level != "Login-2")
            {
                if (!AllResources.isLoadGUI)
                {
                    this.useF = 0.89f;
                    this.useF1 = 89;
                }
                else
                {
                    this.useF = 0.89f;
                    this.useF1 = 89;
                }
            }
            else
            {
                this.useF1 = 100;
                this.useF = 1;
            }
            // Async progress 0.445 gives progress 44, useChu (int)(44 / 0.89) = 49 and fillAmount
            // 44 / 89, about 0.49; at progress 89 they reach 100 and 1. For Login-2 the divisors
            // are 1 and 100, so progress is shown as is.
            this.useChu = (int)((float)this.progress / this.useF);
            AllManage.AllMge.Keys.Clear();
            AllManage.AllMge.Keys.Add("info719");
            AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(this.useChu, string.Empty));
            AllManage.AllMge.SetLabelLanguageAsID(this.LabelLoading);
            this.ff = (float)this.progress;
            this.XueTiao.fillAmount = this.ff / (float)this.useF1;
        }
        // After the deadline from Start has passed, newLoading1 is started with canOffLine set.
        if (UnityEngine.Time.time > (float)this.ptime)
        {
            this.canOffLine = true;
            this.StartCoroutine_Auto(this.newLoading1());
        }
    }

    /// <summary>
    /// Photon callback after a successful join; MoveToGameScene1 then loads the scene.
    /// </summary>
    public virtual void OnJoinedRoom()
    {
        this.StartCoroutine_Auto(this.MoveToGameScene1());
    }

    public virtual void OnCreatedRoom()
    {
    }

    /// <summary>
    /// Without a name from newLoading1, waits two seconds and runs newLoading1. Otherwise makes ten
    /// passes three seconds apart looking for DaTingLoadingStr, walking its suffix past full rooms
    /// as newLoading1 does, and joining it. If no pass finds the name, LoadingStr is joined
    /// instead.
    /// </summary>
    public virtual System.Collections.IEnumerator OnJoinedLobby()
    {
        if (Loading.DaTingLoadingStr == string.Empty)
        {
            yield return new WaitForSeconds(2);
            this.StartCoroutine_Auto(this.newLoading1());
            yield break;
        }
        AllManage.AllMge.Keys.Clear();
        AllManage.AllMge.Keys.Add("messages078");
        AllManage.AllMge.SetLabelLanguageAsID(this.LabelText);
        PhotonNetwork.autoCleanUpPlayerObjects = true;
        this.times = 0;
        bool boolplus = false;
        while (true)
        {
            this.times++;
            int roomIndex = 0;
            RoomInfo[] rooms = PhotonNetwork.GetRoomList();
            for (int roomCount = rooms.Length; roomIndex < roomCount; roomIndex++)
                if (rooms[roomIndex].name == Loading.DaTingLoadingStr)
                {
                    boolplus = true;
                    AllManage.AllMge.Keys.Clear();
                    AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(this.LabelText.text, "\n"));
                    AllManage.AllMge.Keys.Add("messages142");
                    AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(Loading.DaTingLoadingStr, string.Empty));
                    AllManage.AllMge.SetLabelLanguageAsID(this.LabelText);
                    ReLian.LoadingStr = Loading.DaTingLoadingStr;
                    if (rooms[roomIndex].playerCount >= BtnGameManager.roomPlayerNum)
                    {
                        Loading.DaTingLoadingStr = this.RoomNamePlus(Loading.DaTingLoadingStr, 1);
                        boolplus = false;
                        while (!boolplus)
                        {
                            bool yesHaveNoom = false;
                            int innerIndex = 0;
                            RoomInfo[] innerRooms = PhotonNetwork.GetRoomList();
                            for (int innerCount = innerRooms.Length; innerIndex < innerCount; innerIndex++)
                                if (innerRooms[innerIndex].name == Loading.DaTingLoadingStr)
                                {
                                    yesHaveNoom = true;
                                    if (innerRooms[innerIndex].playerCount >= BtnGameManager.roomPlayerNum)
                                        Loading.DaTingLoadingStr = this.RoomNamePlus(Loading.DaTingLoadingStr, 1);
                                    else
                                        boolplus = true;
                                }
                            if (!yesHaveNoom)
                                boolplus = true;
                            yield return null;
                        }
                        PhotonNetwork.JoinRoom(Loading.DaTingLoadingStr, true);
                    }
                    else
                        PhotonNetwork.JoinRoom(Loading.DaTingLoadingStr, true);
                }
            yield return new WaitForSeconds(3);
            if (this.times >= 10)
            {
                break;
            }
        }
        if (!boolplus)
            PhotonNetwork.JoinRoom(Loading.LoadingStr, true);
    }

    /// <summary>
    /// Waits a frame, then does nothing if a scene load has begun or PVPJoin set canLoad. Otherwise
    /// Login-1 is loaded directly; other levels go back to "Loading 1", except when returnTimes
    /// exceeds 2, which resets it and retries newLoading1 with canOffLine.
    /// </summary>
    public virtual System.Collections.IEnumerator OnDisconnectedFromPhoton()
    {
        Debug.Log("Disconnected from Photon.");
        yield return null;
        if (this.isLoading)
            yield break;
        if (!this.canLoad)
        {
            if (Loading.Level == "Login-1")
                Application.LoadLevel("Login-1");
            else
            {
                Loading.returnTimes++;
                if (Loading.returnTimes > 2)
                {
                    Loading.returnTimes = 0;
                    this.canOffLine = true;
                    this.StartCoroutine_Auto(this.newLoading1());
                    yield break;
                }
                this.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
            }
        }
    }

    public virtual void OnFailedToConnectToPhoton(object parameters)
    {
        Debug.Log(RuntimeServices.op_Addition("OnFailedToConnectToPhoton. StatusCode: ", parameters));
    }

    /// <summary>
    /// If the failed name is listed and full, bumps its suffix once and retries the join. Otherwise
    /// creates the room with roomPlayerNum + 5 slots, waits two seconds and counts the attempt in
    /// times; at six it shows a message and disconnects, which hands control to
    /// OnDisconnectedFromPhoton.
    /// </summary>
    public virtual System.Collections.IEnumerator OnPhotonJoinRoomFailed()
    {
        if (this.isLoading)
            yield break;
        int roomIndex = 0;
        RoomInfo[] rooms = PhotonNetwork.GetRoomList();
        for (int roomCount = rooms.Length; roomIndex < roomCount; roomIndex++)
            if (rooms[roomIndex].name == Loading.LoadingStr && rooms[roomIndex].playerCount >= BtnGameManager.roomPlayerNum)
            {
                Loading.LoadingStr = this.RoomNamePlus(Loading.LoadingStr, 1);
                PhotonNetwork.JoinRoom(Loading.LoadingStr, true);
                yield break;
            }
        Debug.Log("JoinRoom Failed from Photon.");
        this.LabelText.text = RuntimeServices.op_Addition(this.LabelText.text, "\n JoinRoom Failed from Photon.");
        ReLian.LoadingStr = Loading.LoadingStr;
        PhotonNetwork.CreateRoom(Loading.LoadingStr, true, true, BtnGameManager.roomPlayerNum + 5);
        yield return new WaitForSeconds(2);
        if (this.isLoading)
            yield break;
        ReLian.LoadingStr = Loading.LoadingStr;
        this.times++;
        if (this.times >= 6)
        {
            AllManage.AllMge.Keys.Clear();
            AllManage.AllMge.Keys.Add(RuntimeServices.op_Addition(this.LabelText.text, "\n"));
            AllManage.AllMge.Keys.Add("messages143");
            AllManage.AllMge.SetLabelLanguageAsID(this.LabelText);
            this.duankai = false;
            PhotonNetwork.Disconnect();
        }
    }

    public virtual void OnPhotonCreateRoomFailed()
    {
    }

    /// <summary>
    /// Unless loadScene already ran, polls each frame until PhotonNetwork.room is set, then pauses
    /// Photon's message queue so incoming messages are held during the scene change, clears the
    /// request statics and starts loadScene. The loop exits on the frame after the room appears.
    /// </summary>
    public virtual System.Collections.IEnumerator MoveToGameScene1()
    {
        if (!this.oneLoad)
            while (true)
            {
                if (PhotonNetwork.room != null)
                {
                    PhotonNetwork.isMessageQueueRunning = false;
                    Loading.loadstr = string.Empty;
                    Loading.nandu = string.Empty;
                    Loading.LoadingStr = string.Empty;
                    this.StartCoroutine(this.loadScene());
                }
                yield return null;
                if (PhotonNetwork.room != null)
                {
                    break;
                }
            }
    }
}
