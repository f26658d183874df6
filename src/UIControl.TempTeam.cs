using System;
public partial class UIControl : Song
{
    /// <summary>
    /// Shows TextThree, TextTwo, TextOne and TextZero in turn for one second each, hiding the
    /// earlier ones. After four seconds it turns the object with instanceID into the duel opponent
    /// and drops a flag between the two fighters.
    /// </summary>
    public virtual System.Collections.IEnumerator StartDuel(int instanceID) {
        this.TextThree.SetActive(true);
        yield return new UnityEngine.WaitForSeconds(1);
        this.TextThree.SetActive(false);
        this.TextTwo.SetActive(true);
        yield return new UnityEngine.WaitForSeconds(1);
        this.TextThree.SetActive(false);
        this.TextTwo.SetActive(false);
        this.TextOne.SetActive(true);
        yield return new UnityEngine.WaitForSeconds(1);
        this.TextThree.SetActive(false);
        this.TextTwo.SetActive(false);
        this.TextOne.SetActive(false);
        this.TextZero.SetActive(true);
        yield return new UnityEngine.WaitForSeconds(1);
        this.TextThree.SetActive(false);
        this.TextTwo.SetActive(false);
        this.TextOne.SetActive(false);
        this.TextZero.SetActive(false);
        // The opponent is tagged "Enemy" and told, through SetEnemytag, to use "Player" as its
        // enemy tag; DuelWin and DuelLose set both back. DontRequireReceiver keeps the call silent
        // when no script handles the message.
        UnityEngine.GameObject go = ObjectAccessor.getAOIObject(instanceID);
        go.tag = "Enemy";
        go.SendMessage("SetEnemytag", "Player", UnityEngine.SendMessageOptions.DontRequireReceiver);
        UnityEngine.Vector3 vecfrom = new UnityEngine.Vector3();
        UnityEngine.Vector3 vecto = new UnityEngine.Vector3();
        vecfrom = PlayerStatus.MainCharacter.position;
        vecto = go.transform.position;
        UnityEngine.Vector3 posfrom = new UnityEngine.Vector3();
        UnityEngine.Vector3 posto = new UnityEngine.Vector3();
        // The flag lands at the horizontal midpoint of the two positions at a fixed height of 2
        // and starts 10 units above it. For the player at (0, 0, 0) and the opponent at (4, 1, 8),
        // posto is (2, 2, 4) and posfrom is (2, 12, 4).
        posto = new UnityEngine.Vector3((vecto.x + vecfrom.x) / 2, 2, (vecto.z + vecfrom.z) / 2);
        posfrom = posto + new UnityEngine.Vector3(0, 10, 0);
        // objStone is kept on the instance because FlagDown, DuelWin and DuelLose all move it, so
        // a duel must have started before either of those last two runs.
        this.objStone = (UnityEngine.GameObject)UnityEngine.Object.Instantiate((UnityEngine.GameObject)UnityEngine.Resources.Load("Stone - Flags1", typeof(UnityEngine.GameObject)));
        this.objStone.SetActive(true);
        this.StartCoroutine_Auto(this.FlagDown(posfrom, posto));
    }
    /// <summary>
    /// Moves objStone from from toward to, one step every 0.1 seconds, until its height is 2 or
    /// lower. Each step covers Time.deltaTime * 20 of the remaining distance, so with a deltaTime
    /// of 0.02 a flag at height 12 over a target at 2 drops to 8, then 5.6, then 4.16.
    /// </summary>
    public virtual System.Collections.IEnumerator FlagDown(UnityEngine.Vector3 from, UnityEngine.Vector3 to) {
        bool isDone = true;
        this.objStone.transform.position = from;
        while (isDone) {
            UnityEngine.Vector3 prev = this.objStone.transform.position;
            this.objStone.transform.position = UnityEngine.Vector3.Lerp(this.objStone.transform.position, to, UnityEngine.Time.deltaTime * 20f);
            // A step that no longer lowers the flag places it on the target.
            if (!(this.objStone.transform.position.y < prev.y)) this.objStone.transform.position = to;
            // The loop ends on height alone, so the target passed in must sit at height 2 or lower
            // for the coroutine to finish.
            if (!(this.objStone.transform.position.y > 2)) isDone = false;
            yield return new UnityEngine.WaitForSeconds(0.1f);
        }
    }
    public virtual void RefuseDuel() {
        AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info1134"));
    }
    /// <summary>
    /// Ends a won duel. It gives the opponent back the "Player" tag and the "Enemy" enemy tag, asks
    /// for an HP reset, clears qiuai.objs and the buffs on both characters, and shows show45 for
    /// three seconds before show0. The flag is moved to (999, 999, 999) and is not destroyed.
    /// </summary>
    public virtual System.Collections.IEnumerator DuelWin(int instanceID) {
        UnityEngine.GameObject go = ObjectAccessor.getAOIObject(instanceID);
        go.tag = "Player";
        go.SendMessage("SetEnemytag", "Enemy", UnityEngine.SendMessageOptions.DontRequireReceiver);
        ServerRequest.requestResetHp();
        qiuai.objs = null;
        this.StartCoroutine_Auto(AllManage.UIALLPCStatic.show45());
        go.SendMessage("ClearBuff", UnityEngine.SendMessageOptions.DontRequireReceiver);
        PlayerStatus.MainCharacter.SendMessage("ClearBuff", UnityEngine.SendMessageOptions.DontRequireReceiver);
        yield return new UnityEngine.WaitForSeconds(3);
        this.StartCoroutine_Auto(AllManage.UIALLPCStatic.show0());
        this.objStone.transform.position = new UnityEngine.Vector3(999, 999, 999);
    }
    /// <summary>
    /// Runs the same steps as DuelWin, except that show46 opens instead of show45.
    /// </summary>
    public virtual System.Collections.IEnumerator DuelLose(int instanceID) {
        UnityEngine.GameObject go = ObjectAccessor.getAOIObject(instanceID);
        go.tag = "Player";
        go.SendMessage("SetEnemytag", "Enemy", UnityEngine.SendMessageOptions.DontRequireReceiver);
        ServerRequest.requestResetHp();
        qiuai.objs = null;
        this.StartCoroutine_Auto(AllManage.UIALLPCStatic.show46());
        go.SendMessage("ClearBuff", UnityEngine.SendMessageOptions.DontRequireReceiver);
        PlayerStatus.MainCharacter.SendMessage("ClearBuff", UnityEngine.SendMessageOptions.DontRequireReceiver);
        yield return new UnityEngine.WaitForSeconds(3);
        this.StartCoroutine_Auto(AllManage.UIALLPCStatic.show0());
        this.objStone.transform.position = new UnityEngine.Vector3(999, 999, 999);
    }
    public virtual void RefreshTempTeamButton() {
        // The else pairs with the inner if, so both branches run only when LabelTemTeamReturn
        // exists; LabelTemTeamGO is not checked separately. The first branch needs both
        // boolTeamHeadYes and a non-empty map id, and isTempHead then picks which of two texts the
        // GO label gets.
        if (AllManage.mtwStatic.LabelTemTeamReturn != null) if (UIControl.boolTeamHeadYes && UIControl.TeamHeadYesOKmapid != string.Empty) {
            AllManage.mtwStatic.LabelTemTeamReturn.text = AllManage.AllMge.Loc.Get("buttons827");
            if (this.isTempHead) AllManage.mtwStatic.LabelTemTeamGO.text = AllManage.AllMge.Loc.Get("buttons828"); else AllManage.mtwStatic.LabelTemTeamGO.text = AllManage.AllMge.Loc.Get("buttons829");
        } else {
            AllManage.mtwStatic.LabelTemTeamReturn.text = AllManage.AllMge.Loc.Get("buttons125");
            AllManage.mtwStatic.LabelTemTeamGO.text = AllManage.AllMge.Loc.Get("buttons826");
        }
    }
    /// <summary>
    /// Records the instance id of the map just entered. While a team-head confirmation is pending,
    /// the id first goes to TempTeamHeadGoMap and the pending state is cleared, so that call
    /// happens once per confirmation. nowmapInstanceID is the value SelectChannel compares against.
    /// </summary>
    public virtual void saveMapInstanceID(int id) {
        if (UIControl.boolTeamHeadYes) {
            InRoom.GetInRoomInstantiate().TempTeamHeadGoMap(id);
            UIControl.boolTeamHeadYes = false;
            UIControl.TeamHeadYesOKmapid = string.Empty;
        }
        this.nowmapInstanceID = id;
    }
    /// <summary>
    /// Marks this client as isTempHead, stores the map id and asks for confirmation. TeamHeadYesOK
    /// and TeamHeadYesNO are handed over by name, so renaming either method means changing these
    /// strings too.
    /// </summary>
    public virtual void DungeonTeamHeadYes(string mapid) {
        this.isTempHead = true;
        UIControl.boolTeamHeadYes = true;
        UIControl.TeamHeadYesOKmapid = mapid;
        AllManage.qrStatic.ShowQueRen1(this.gameObject, "TeamHeadYesOK", "TeamHeadYesNO", AllManage.AllMge.Loc.Get("info1139"));
    }
    /// <summary>
    /// Sets the same state as DungeonTeamHeadYes, but shows the prompt only while mapType is
    /// zhucheng. On other maps boolTeamHeadYes stays set, so saveMapInstanceID and
    /// RefreshTempTeamButton still act on it.
    /// </summary>
    public virtual void TempTeamNewPlayerAdd(string mapid) {
        this.isTempHead = true;
        UIControl.TeamHeadYesOKmapid = mapid;
        UIControl.boolTeamHeadYes = true;
        if (UIControl.mapType == MapType.zhucheng) AllManage.qrStatic.ShowQueRen1(this.gameObject, "TeamHeadYesOK", "TeamHeadYesNO", AllManage.AllMge.Loc.Get("info1140"));
    }
    /// <summary>
    /// Leaves the Photon room and loads the stored map through the "Loading 1" scene. The map id
    /// needs at least five characters: the first three form the level name and the fifth is the
    /// difficulty. For example, "12345" gives Loading.Level "Map123", nandu "5" and NowMapLevel 5,
    /// and the fourth character is not used.
    /// </summary>
    public virtual System.Collections.IEnumerator TeamHeadYesOK() {
        if (!string.IsNullOrEmpty(UIControl.TeamHeadYesOKmapid)) {
            // The nested Coerce calls amount to a string concatenation of "Map" and the first
            // three characters of the id.
            Loading.Level = (string)Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.Coerce("Map", typeof(System.Object)), typeof(System.Object)), typeof(System.Object)) + UIControl.TeamHeadYesOKmapid.Substring(0, (int)(3)), typeof(string));
            Loading.nandu = UIControl.TeamHeadYesOKmapid.Substring(4, 1);
            DungeonControl.NowMapLevel = (int)UnityScript.Lang.UnityBuiltins.parseInt(UIControl.TeamHeadYesOKmapid.Substring(4, 1));
            // ReLevel is overwritten only when leaving a zhucheng map, so it keeps the scene that
            // ReturnFromFuBenRoutine loads later.
            if (UIControl.mapType == MapType.zhucheng) DungeonControl.ReLevel = UnityEngine.Application.loadedLevelName;
            // TeamPlayerYesOK, NowGoSelectChannel and GoFuBenRoutine repeat this exact
            // leave-and-load order. TrappedtowerLoadLevel and TeamGoFuBenRoutine use a shorter
            // form that waits one frame and clears isMessageQueueRunning before LeaveRoom.
            InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
            alljoy.DontJump = true;
            yield return null;
            alljoy.DontJump = true;
            yield return null;
            PhotonNetwork.LeaveRoom();
            InRoom.isMessageQueueRunning = false;
            this.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
        }
    }
    public virtual void TeamHeadYesNO() {
    }
    public virtual void AddTempTeamTeamPlayerYes() {
        AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info1141"));
    }
    /// <summary>
    /// Sets isTempHead to false and boolTeamHeadYes to true. objects must hold a boxed int map
    /// instance id at index 0 and the map id string at index 1. The TeamPlayerYesOK prompt appears
    /// only on a zhucheng map.
    /// </summary>
    public virtual void AddTempTeamYesDo(object[] objects) {
        this.isTempHead = false;
        UIControl.boolTeamHeadYes = true;
        UIControl.tempTeammapInstensID = (int)Boo.Lang.Runtime.RuntimeServices.UnboxInt32(objects[0]);
        UIControl.tempTeamPlayerGoMapID = (string)Boo.Lang.Runtime.RuntimeServices.Coerce(objects[1], typeof(string));
        if (UIControl.mapType == MapType.zhucheng) AllManage.qrStatic.ShowQueRen1(this.gameObject, "TeamPlayerYesOK", "TeamPlayerYesNO", AllManage.AllMge.Loc.Get("info1155"));
    }
    /// <summary>
    /// Performs the same leave-and-load steps as TeamHeadYesOK, driven by tempTeamPlayerGoMapID,
    /// which needs the same five-character layout.
    /// </summary>
    public virtual System.Collections.IEnumerator TeamPlayerYesOK() {
        if (UIControl.tempTeamPlayerGoMapID != string.Empty) {
            Loading.Level = (string)Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.Coerce("Map", typeof(System.Object)), typeof(System.Object)), typeof(System.Object)) + UIControl.tempTeamPlayerGoMapID.Substring(0, (int)(3)), typeof(string));
            Loading.nandu = UIControl.tempTeamPlayerGoMapID.Substring(4, 1);
            DungeonControl.NowMapLevel = (int)UnityScript.Lang.UnityBuiltins.parseInt(UIControl.tempTeamPlayerGoMapID.Substring(4, 1));
            if (UIControl.mapType == MapType.zhucheng) DungeonControl.ReLevel = UnityEngine.Application.loadedLevelName;
            InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
            alljoy.DontJump = true;
            yield return null;
            alljoy.DontJump = true;
            yield return null;
            PhotonNetwork.LeaveRoom();
            InRoom.isMessageQueueRunning = false;
            this.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
        }
    }
    /// <summary>
    /// Declining the member prompt asks InRoom to remove this player from the temporary team.
    /// </summary>
    public virtual void TeamPlayerYesNO() {
        InRoom.GetInRoomInstantiate().TempTeamPlayerRemove();
    }
    /// <summary>
    /// TempTeamInit must run before RefreshTempTeamButton so the labels fall back to their default
    /// texts. The two remove handlers differ only in the message they show.
    /// </summary>
    public virtual void TempTeamHeadRemove() {
        this.TempTeamInit();
        this.RefreshTempTeamButton();
        AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info1144"));
    }
    public virtual void TempTeamPlayerRemove() {
        this.TempTeamInit();
        this.RefreshTempTeamButton();
        AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info1143"));
    }
    /// <summary>
    /// Clears the five temporary-team values to empty, zero or false, which sends
    /// RefreshTempTeamButton down its else branch.
    /// </summary>
    public virtual void TempTeamInit() {
        UIControl.TeamHeadYesOKmapid = string.Empty;
        UIControl.tempTeamPlayerGoMapID = string.Empty;
        UIControl.tempTeammapInstensID = 0;
        this.isTempHead = false;
        UIControl.boolTeamHeadYes = false;
    }
    /// <summary>
    /// Compares the stored nowSelectChannel with the instance id recorded by saveMapInstanceID.
    /// Only a different value opens the YesSelectChannel / NoSelectChannel prompt; an equal value
    /// shows a message instead.
    /// </summary>
    public virtual void SelectChannel(int channel) {
        if (UIControl.nowSelectChannel != this.nowmapInstanceID) AllManage.qrStatic.ShowQueRen1(this.gameObject, "YesSelectChannel", "NoSelectChannel", AllManage.AllMge.Loc.Get("info1156")); else AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("messages159"));
    }
    /// <summary>
    /// Asks the server whether the instance map in nowSelectChannel can be joined.
    /// </summary>
    public virtual void YesSelectChannel() {
        ServerRequest.requestCanAddToInsMap(UIControl.nowSelectChannel);
    }
    public virtual void NowSelectChannel(bool @bool) {
        AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("messages158"));
    }
    /// <summary>
    /// Stores channel and reloads the current scene through "Loading 1". Difficulty is fixed at 1
    /// for both nandu and NowMapLevel.
    /// </summary>
    public virtual System.Collections.IEnumerator NowGoSelectChannel(int channel) {
        UIControl.nowSelectChannel = channel;
        Loading.Level = UnityEngine.Application.loadedLevelName;
        Loading.nandu = "1";
        DungeonControl.NowMapLevel = 1;
        if (UIControl.mapType == MapType.zhucheng) DungeonControl.ReLevel = UnityEngine.Application.loadedLevelName;
        InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
        alljoy.DontJump = true;
        yield return null;
        alljoy.DontJump = true;
        yield return null;
        PhotonNetwork.LeaveRoom();
        InRoom.isMessageQueueRunning = false;
        this.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
    }
    /// <summary>
    /// Zero clears the stored choice after the prompt is declined.
    /// </summary>
    public virtual void NoSelectChannel() {
        UIControl.nowSelectChannel = 0;
    }
    /// <summary>
    /// towerInfo needs at least two entries: index 0 becomes towerNum and index 1 the difficulty.
    /// For example, {3, 2} loads Map721 with nandu "2" and NowMapLevel 2.
    /// </summary>
    public virtual System.Collections.IEnumerator TrappedtowerLoadLevel(int[] towerInfo) {
        int difficulty = 0;
        UIControl.towerNum = towerInfo[0];
        difficulty = towerInfo[1];
        Loading.Level = "Map721";
        Loading.nandu = difficulty.ToString();
        DungeonControl.NowMapLevel = difficulty;
        if (UIControl.mapType == MapType.zhucheng) DungeonControl.ReLevel = UnityEngine.Application.loadedLevelName;
        InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
        alljoy.DontJump = true;
        yield return null;
        InRoom.isMessageQueueRunning = false;
        PhotonNetwork.LeaveRoom();
        this.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
    }
    /// <summary>
    /// Returns the enumerator from tell unchanged, so the caller must start it as a coroutine for
    /// it to run.
    /// </summary>
    public virtual System.Collections.IEnumerator TrappedtowerCallMonsterAsNum(int num) {
        return tell(num);
    }
    /// <summary>
    /// Opens the tower panel with true. When TrapTower.instance does not exist yet, it starts
    /// show47 and checks once per frame until the instance appears, with no time limit.
    /// </summary>
    public virtual System.Collections.IEnumerator TowerFloorFinish() {
        if (TrapTower.instance) TrapTower.instance.OpenTowerPanel(true); else {
            this.ShowTowerPanel();
            while (!TrapTower.instance) yield return null;
            TrapTower.instance.OpenTowerPanel(true);
        }
    }
    /// <summary>
    /// Works like TowerFloorFinish but passes false, and sends requestTowerFailed only after the
    /// panel has opened.
    /// </summary>
    public virtual System.Collections.IEnumerator WowerFloorlose() {
        if (TrapTower.instance) TrapTower.instance.OpenTowerPanel(false); else {
            this.ShowTowerPanel();
            while (!TrapTower.instance) yield return null;
            TrapTower.instance.OpenTowerPanel(false);
        }
        ServerRequest.requestTowerFailed();
    }
    public virtual void ShowTowerPanel() {
        this.StartCoroutine_Auto(AllManage.UIALLPCStatic.show47());
    }
    public virtual void Show9() {
        this.StartCoroutine_Auto(AllManage.UIALLPCStatic.show9());
    }
    public virtual void SetActivityBossHPMax(int hp) {
        UIControl.ActivityBossHPMax = hp;
    }
    public virtual void SetmapState(int state) {
        this.nowmapState = state;
    }
    /// <summary>
    /// The smelt and soul handlers forward their values only while SoulCLStatic is present.
    /// </summary>
    public virtual void RetrunsmeltGetNum(int num) {
        if (AllManage.SoulCLStatic) AllManage.SoulCLStatic.RerequestSmeltGetNum(num);
    }
    public virtual void Retrunsmelt(int num) {
        if (AllManage.SoulCLStatic) AllManage.SoulCLStatic.ReturnrequestSmelt(num);
    }
    /// <summary>
    /// Builds the message from two localized texts with the count between them, so num 4 gives the
    /// "info552" text, then "4", then the "info553" text. The character is also sent RefreshSoul.
    /// </summary>
    public virtual void AnlaysUseSoul(int num) {
        if (AllManage.SoulCLStatic) AllManage.SoulCLStatic.SetSoulBuildLabel();
        PlayerStatus.MainCharacter.SendMessage("RefreshSoul", UnityEngine.SendMessageOptions.DontRequireReceiver);
        AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info552") + num + AllManage.AllMge.Loc.Get("info553"));
    }
    /// <summary>
    /// objs holds a level name at index 0, a boxed int at index 1 and a selector at index 2. Only a
    /// selector equal to 3 starts RealGoLevelLeft1; any other value calls returnNowSaoDang.
    /// </summary>
    public virtual void ClickRightMapGo(object[] objs) {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(objs[2], 3)) this.StartCoroutine_Auto(AllManage.stictaskSceneIcon.RealGoLevelLeft1((string)Boo.Lang.Runtime.RuntimeServices.Coerce(objs[0], typeof(string)), Boo.Lang.Runtime.RuntimeServices.UnboxInt32(objs[1]))); else this.MainTW.returnNowSaoDang();
    }
    /// <summary>
    /// Captures a table request and the UIControl whose ytGuild receives the result, so Invoke can
    /// run later with no arguments. The table type passed is the default value of TableType.
    /// </summary>
    [System.Serializable]
    internal class GuildTableCallback
    {
        public GuildTableCallback(UIControl.GuildTableRequest request, UIControl owner) {
            this.request = request;
            this.owner = owner;
        }
        public void Invoke() {
            InRoom.GetInRoomInstantiate().GetTableForID(this.request.tableId, default(yuan.YuanPhoton.TableType), this.owner.ytGuild);
        }
        internal UIControl.GuildTableRequest request;
        internal UIControl owner;
    }
    /// <summary>
    /// Holds only the table id that GuildTableCallback reads.
    /// </summary>
    [System.Serializable]
    internal class GuildTableRequest
    {
        public GuildTableRequest() {
        }
        internal string tableId;
    }
    /// <summary>
    /// Asks for buy information for the page named in TableRead.strPageName.
    /// </summary>
    internal void RequestBuyInfo() {
        InRoom.GetInRoomInstantiate().GetBuyInfor(TableRead.strPageName);
    }
    public virtual void EverydayAnimAction(int id) {
        AllManage.everyDayAction.GoAsID(id);
    }
    /// <summary>
    /// Reports a lost duel through JueDouWin(false) when the arena control exists.
    /// </summary>
    public virtual void DuelFaild() {
        if (AllManage.areCLStatic) AllManage.areCLStatic.JueDouWin(false);
    }
    public virtual void BuildSuccessful() {
        if (EquepmentBuildControl.me) EquepmentBuildControl.me.SendMessage("SuccessfulNow", UnityEngine.SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Enumerator that starts a level change from fields on self_. A non-empty activityID only
    /// joins that activity and changes no scene. Otherwise strGoFB, strGoND and usemTeamMapInsId
    /// are copied into the loading state, and strGoND must parse as an integer, so "3" gives
    /// NowMapLevel 3.
    /// </summary>
    [System.Serializable]
    internal sealed class GoFuBenRoutine : Boo.Lang.GenericGenerator<object>
    {
        public GoFuBenRoutine(UIControl self_) {
            this.self_ = self_;
        }
        internal UIControl self_;
        public override System.Collections.Generic.IEnumerator<object> GetEnumerator() {
            if (this.self_.activityID != string.Empty) {
                InRoom.GetInRoomInstantiate().JoinActivity(this.self_.activityID);
            } else {
                UIControl.mTeamMapInsId = this.self_.usemTeamMapInsId;
                Loading.Level = this.self_.strGoFB;
                Loading.nandu = this.self_.strGoND;
                DungeonControl.NowMapLevel = (int)UnityScript.Lang.UnityBuiltins.parseInt(this.self_.strGoND);
                if (UIControl.mapType == MapType.zhucheng) DungeonControl.ReLevel = UnityEngine.Application.loadedLevelName;
                InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
                alljoy.DontJump = true;
                yield return null;
                alljoy.DontJump = true;
                yield return null;
                PhotonNetwork.LeaveRoom();
                InRoom.isMessageQueueRunning = false;
                this.self_.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
            }
        }
    }
    /// <summary>
    /// objs must hold, in order, the manager id, the map id string, the difficulty and the instance
    /// id. A manager id of 42, map id "101" and difficulty 2 give TeamID "42fuben", Level "Map101"
    /// and nandu "2".
    /// </summary>
    [System.Serializable]
    internal sealed class TeamGoFuBenRoutine : Boo.Lang.GenericGenerator<object>
    {
        public TeamGoFuBenRoutine(object[] objs, UIControl self_) {
            this.objs = objs;
            this.self_ = self_;
        }
        internal object[] objs;
        internal UIControl self_;
        public override System.Collections.Generic.IEnumerator<object> GetEnumerator() {
            int managerId = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(this.objs[0]);
            string fubenID = (string)Boo.Lang.Runtime.RuntimeServices.Coerce(this.objs[1], typeof(string));
            int Difficulty = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(this.objs[2]);
            int instanceID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(this.objs[3]);
            UIControl.mTeamMapInsId = instanceID;
            Loading.TeamID = managerId + "fuben";
            Loading.Level = "Map" + fubenID;
            Loading.nandu = Difficulty.ToString();
            DungeonControl.NowMapLevel = Difficulty;
            if (UIControl.mapType == MapType.zhucheng) DungeonControl.ReLevel = UnityEngine.Application.loadedLevelName;
            InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
            alljoy.DontJump = true;
            yield return null;
            InRoom.isMessageQueueRunning = false;
            PhotonNetwork.LeaveRoom();
            this.self_.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
        }
    }
    /// <summary>
    /// Acts only when mapType is fuben and NowMapLevel is 5; in any other case the enumerator ends
    /// without doing anything. It returns to ReLevel, the scene saved when a level change left a
    /// zhucheng map.
    /// </summary>
    [System.Serializable]
    internal sealed class ReturnFromFuBenRoutine : Boo.Lang.GenericGenerator<object>
    {
        public ReturnFromFuBenRoutine(UIControl self_) {
            this.self_ = self_;
        }
        internal UIControl self_;
        public override System.Collections.Generic.IEnumerator<object> GetEnumerator() {
            if (UIControl.mapType == MapType.fuben && DungeonControl.NowMapLevel == 5) {
                Loading.Level = DungeonControl.ReLevel;
                InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
                InRoom.GetInRoomInstantiate().PVP1InviteRemove();
                InRoom.GetInRoomInstantiate().PVPTeamDissolve();
                // PVP invites, the PVP team, all team entries and the temporary team are dropped
                // before the room is left.
                AllManage.UICLStatic.RemoveAllTeam();
                if (UIControl.mapType == MapType.jingjichang) {
                    InRoom.GetInRoomInstantiate().LeaveRoom(PhotonNetwork.room.name);
                    InRoom.GetInRoomInstantiate().ActivityPVPRemove();
                }
                InRoom.GetInRoomInstantiate().RemoveTempTeam();
                alljoy.DontJump = true;
                yield return null;
                PhotonNetwork.LeaveRoom();
                if (UIControl.mapType == MapType.jingjichang) InRoom.GetInRoomInstantiate().BattlefieldExit();
                InRoom.isMessageQueueRunning = false;
                this.self_.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
            }
        }
    }
    public virtual void Main() {
    }
}
