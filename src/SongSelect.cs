/*
 * Runs the character-select screen and moves the chosen character into the game world. StartGame
 * takes the first checked character toggle under playerListGrid. If that character's deviceID
 * matches this device, it copies the row into shared inventory and game state and queues a room
 * connection that sends the character's IDs. It then waits for MainMenuManage.isSetID and loads
 * the saved map through the "Loading 1" scene. On a device mismatch, a warning's enter button
 * calls Bangding to bind the device, and BangDingOK runs the same entry steps from the cached row.
 * StartGameYuan does the same for a row passed in directly.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;


[Serializable]
public class SongSelect : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform playerListGrid;
    public UIToggle[] UIckb;
    public bool can;
    /// <summary>
    /// Separator characters for the CompletTask column; the constructor sets it to ";".
    /// </summary>
    private string FStr;
    public Warnings war;
    /// <summary>
    /// Row picked in StartGame, kept so Bangding and BangDingOK can still reach it after the
    /// warning dialog has returned control.
    /// </summary>
    public yuan.YuanMemoryDB.YuanRow useYr;
    public UnityEngine.GameObject RefreshBaffle;
    public int conTimes;
    /// <summary>
    /// Table stored by GetYT; Select1 to Select6 read its rows at indexes 0 to 5.
    /// </summary>
    public yuan.YuanMemoryDB.YuanTable yt;
    public SongSelect()
    {
        this.FStr = ";";
    }

    public virtual System.Collections.IEnumerator StartGame()
    {
        KTPlayManager.Instance.loginWithAnyUserId(BtnManager.passID);
        AllResources.ridemod = false;
        UnityEngine.PlayerPrefs.SetInt("ConsumerTip", 1);
        string playerID = null;
        BtnPlayer btnS = null;
        // The toggles are gathered again on every call, so characters added to the grid since the
        // last call are included.
        this.UIckb = ((UnityEngine.Component)this.playerListGrid).GetComponentsInChildren<UIToggle>();
        var enumerator = ((System.Collections.IEnumerable)this.UIckb).GetEnumerator();
        while (enumerator.MoveNext())
        {
            var toggle = (UIToggle)enumerator.Current;
            btnS = (BtnPlayer)((UnityEngine.Component)toggle).GetComponent(typeof(BtnPlayer));
            // Only the first toggle that is on and whose BtnPlayer is of type Check is acted on,
            // because both branches end at the yield break below. If no toggle qualifies, the
            // coroutine ends without doing anything.
            if (toggle.value && btnS.btnType == BtnPlayer.BtnType.Check)
            {
                var yr = ((BtnPlayer)((UnityEngine.Component)toggle).gameObject.GetComponent(typeof(BtnPlayer))).yuanRow;
                this.useYr = yr;
                // A character bound to another device is not entered here; the else branch asks
                // the player to bind it to this device instead.
                if (yr["deviceID"].YuanColumnText == UnityEngine.SystemInfo.deviceUniqueIdentifier)
                {
                    InventoryControl.shangxian = true;
                    InventoryControl.yt.Clear();
                    InventoryControl.yt.Add(((BtnPlayer)((UnityEngine.Component)toggle).gameObject.GetComponent(typeof(BtnPlayer))).yuanRow);
                    BtnGameManager.yt = InventoryControl.yt;
                    playerID = yr["PlayerID"].YuanColumnText;
                    // The connect call and SendID are passed as delegates to RunBeginTimeOut. The
                    // SendID lambda captures yr and sends the trimmed PlayerID, ProID and
                    // PlayerName, plus the saved language, which defaults to "CH".
                    BtnManager.my.RunBeginTimeOut(15, 3, () => BtnManager.my.ConnectInRoom(3), () => InRoom.GetInRoomInstantiate().SendID((string)yr["PlayerID"].YuanColumnText.Trim(), (string)yr["ProID"].YuanColumnText.Trim(), (string)yr["PlayerName"].YuanColumnText.Trim(), false, UnityEngine.PlayerPrefs.GetString("Language", "CH"), UnityEngine.SystemInfo.deviceUniqueIdentifier, 0, 0.0f, 0.0f, 0.0f), null);
                    PhotonNetwork.playerName = RuntimeServices.op_Addition("Guest", playerID);
                    InRoom.isUpdatePlayerLevel = false;
                    UIControl.oldLevel = UnityBuiltins.parseInt(yr["PlayerLevel"].YuanColumnText);
                    string[] useStr = null;
                    // Splitting on ';' keeps empty entries, so "3;7;" gives the three entries "3",
                    // "7" and "".
                    useStr = yr["CompletTask"].YuanColumnText.Split(this.FStr.ToCharArray());
                    UIControl.oldTsk = useStr;
                    InventoryControl.PlayerID = playerID;
                    InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(yuan.YuanPhoton.PlayerBehaviorType.EnterString, UnityBuiltins.parseInt(4).ToString());
                    UIControl.isLoadScene = false;
                    while (!MainMenuManage.isSetID) yield return null;
                    MainMenuManage.isSetID = false;
                    // An empty Place means the character has no saved location, so it starts on
                    // Map200 and its name is passed to Loading. Otherwise the map name is built
                    // from Place, so "105" gives "Map105".
                    if (yr["Place"].YuanColumnText == string.Empty)
                    {
                        Loading.PlayerName = yr["PlayerName"].YuanColumnText;
                        Loading.Level = "Map200";
                        this.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
                    }
                    else
                    {
                        Loading.Level = RuntimeServices.op_Addition("Map", yr["Place"].YuanColumnText);
                        this.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
                    }
                }
                else
                {
                    // Points the warning's enter button at this object's Bangding method, so
                    // confirming the dialog starts device binding for useYr.
                    this.war.warningAllEnterClose.btnEnter.target = ((UnityEngine.Component)this).gameObject;
                    this.war.warningAllEnterClose.btnEnter.functionName = "Bangding";
                    this.war.warningAllEnterClose.Show(AllManage.AllMge.Loc.Get("info358"), AllManage.AllMge.Loc.Get("info563"));
                }
                yield break;
            }
        }
    }

    public virtual void Bangding()
    {
        // Binds the account in useYr's UserInfo_userId column to this device's identifier, sending
        // the request through BeginTimeOut once the room connection is attempted. The dialog is
        // closed right away without waiting for the result.
        this.StartCoroutine_Auto(BtnManager.my.BeginTimeOut(10, 2, new BtnManager.ActionCon(BtnManager.my.ConnectInRoom), () => InRoom.GetInRoomInstantiate().BindDevice((string)this.useYr["UserInfo_userId"].YuanColumnText, UnityEngine.SystemInfo.deviceUniqueIdentifier), null));
        this.war.warningAllEnterClose.Close();
    }

    /// <summary>
    /// Hides RefreshBaffle and writes this device's identifier into the cached row, so the local
    /// copy agrees with the new binding. It then repeats StartGame's entry steps for useYr.
    /// </summary>
    public virtual System.Collections.IEnumerator BangDingOK()
    {
        UIControl.isLoadScene = false;
        this.RefreshBaffle.SetActiveRecursively(false);
        string playerID = null;
        this.useYr["deviceID"].YuanColumnText = UnityEngine.SystemInfo.deviceUniqueIdentifier;
        InventoryControl.shangxian = true;
        InventoryControl.yt.Clear();
        InventoryControl.yt.Add(this.useYr);
        BtnGameManager.yt = InventoryControl.yt;
        playerID = this.useYr["PlayerID"].YuanColumnText;
        BtnManager.my.RunBeginTimeOut(15, 3, () => BtnManager.my.ConnectInRoom(3), () => InRoom.GetInRoomInstantiate().SendID((string)this.useYr["PlayerID"].YuanColumnText.Trim(), (string)this.useYr["ProID"].YuanColumnText.Trim(), (string)this.useYr["PlayerName"].YuanColumnText.Trim(), false, UnityEngine.PlayerPrefs.GetString("Language", "CH"), UnityEngine.SystemInfo.deviceUniqueIdentifier, 0, 0.0f, 0.0f, 0.0f), null);
        PhotonNetwork.playerName = RuntimeServices.op_Addition("Guest", playerID);
        UIControl.oldLevel = UnityBuiltins.parseInt(this.useYr["PlayerLevel"].YuanColumnText);
        string[] useStr = null;
        useStr = this.useYr["CompletTask"].YuanColumnText.Split(this.FStr.ToCharArray());
        InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(yuan.YuanPhoton.PlayerBehaviorType.EnterString, UnityBuiltins.parseInt(4).ToString());
        UIControl.oldTsk = useStr;
        InventoryControl.PlayerID = playerID;
        while (!MainMenuManage.isSetID) yield return null;
        MainMenuManage.isSetID = false;
        if (this.useYr["Place"].YuanColumnText == string.Empty)
        {
            Loading.PlayerName = this.useYr["PlayerName"].YuanColumnText;
            Loading.Level = "Map200";
            this.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
        }
        else
        {
            Loading.Level = RuntimeServices.op_Addition("Map", this.useYr["Place"].YuanColumnText);
            this.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
        }
    }

    /// <summary>
    /// Enters the given row without the device check or a toggle search. The EnterString behavior
    /// is sent first, and UIControl's old level and task values are left unchanged.
    /// </summary>
    public virtual System.Collections.IEnumerator StartGameYuan(yuan.YuanMemoryDB.YuanRow yr)
    {
        InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(yuan.YuanPhoton.PlayerBehaviorType.EnterString, UnityBuiltins.parseInt(4).ToString());
        string playerID = null;
        InventoryControl.shangxian = true;
        InventoryControl.yt.Clear();
        InventoryControl.yt.Add(yr);
        BtnGameManager.yt = InventoryControl.yt;
        playerID = yr["PlayerID"].YuanColumnText;
        BtnManager.my.RunBeginTimeOut(15, 3, () => BtnManager.my.ConnectInRoom(3), () => InRoom.GetInRoomInstantiate().SendID((string)yr["PlayerID"].YuanColumnText.Trim(), (string)yr["ProID"].YuanColumnText.Trim(), (string)yr["PlayerName"].YuanColumnText.Trim(), false, UnityEngine.PlayerPrefs.GetString("Language", "CH"), UnityEngine.SystemInfo.deviceUniqueIdentifier, 0, 0.0f, 0.0f, 0.0f), null);
        InventoryControl.PlayerID = playerID;
        while (!MainMenuManage.isSetID) yield return null;
        MainMenuManage.isSetID = false;
        if (yr["Place"].YuanColumnText == string.Empty)
        {
            Loading.PlayerName = yr["PlayerName"].YuanColumnText;
            Loading.Level = "Map200";
            this.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
        }
        else
        {
            Loading.Level = RuntimeServices.op_Addition("Map", yr["Place"].YuanColumnText);
            this.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
        }
    }

    /// <summary>
    /// When the Photon connection fails, reports behavior code 16 and sends the player back to the
    /// Login-1 scene.
    /// </summary>
    public virtual void OnFailedToConnectToPhoton(DisconnectCause cause)
    {
        InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(yuan.YuanPhoton.PlayerBehaviorType.EnterString, UnityBuiltins.parseInt(16).ToString());
        UnityEngine.Application.LoadLevel("Login-1");
    }

    public virtual void chuangjian()
    {
        while (RuntimeServices.EqualityOperator(PhotonNetwork.room, null)) return;
        // Incoming Photon messages are paused before scene index 2 is loaded.
        PhotonNetwork.isMessageQueueRunning = false;
        UnityEngine.Application.LoadLevel(2);
    }

    public virtual void GetYT(yuan.YuanMemoryDB.YuanTable y)
    {
        this.yt = y;
    }

    public virtual void Select1()
    {
        // Each SelectN loads scene index 2 and records the PlayerID from row N-1 of yt. This needs
        // GetYT to have been called with a table that has enough rows.
        UnityEngine.Application.LoadLevel(2);
        InventoryControl.PlayerSelect = this.yt.Rows[0]["PlayerID"].YuanColumnText;
    }

    public virtual void Select2()
    {
        UnityEngine.Application.LoadLevel(2);
        InventoryControl.PlayerSelect = this.yt.Rows[1]["PlayerID"].YuanColumnText;
    }

    public virtual void Select3()
    {
        UnityEngine.Application.LoadLevel(2);
        InventoryControl.PlayerSelect = this.yt.Rows[2]["PlayerID"].YuanColumnText;
    }

    public virtual void Select4()
    {
        UnityEngine.Application.LoadLevel(2);
        InventoryControl.PlayerSelect = this.yt.Rows[3]["PlayerID"].YuanColumnText;
    }

    public virtual void Select5()
    {
        UnityEngine.Application.LoadLevel(2);
        InventoryControl.PlayerSelect = this.yt.Rows[4]["PlayerID"].YuanColumnText;
    }

    public virtual void Select6()
    {
        UnityEngine.Application.LoadLevel(2);
        InventoryControl.PlayerSelect = this.yt.Rows[5]["PlayerID"].YuanColumnText;
    }

    /// <summary>
    /// Flags Loading as coming from login, stores the target level, and shows the "Loading 1"
    /// scene, which takes it from there.
    /// </summary>
    public virtual void SongLoad(string Level)
    {
        Loading.isLogin = true;
        Loading.Level = Level;
        this.StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
    }

    public virtual void Main()
    {
    }
}
