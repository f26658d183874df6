/*
 * Draws a UI minimap by instantiating dot prefabs as children of this transform and moving them to
 * world x/z positions. Each position is taken relative to the map camera position captured in
 * Start and scaled by 80 / MapCamera.mapsize, with world z becoming the dot's local y. Start runs
 * a timed sequence that creates monster, NPC, portal, team, task and boss dots and then starts a
 * repeating update for each kind; dots with no live target are moved to a far local y. The class
 * also shares each player's position id through a PhotonView RPC table. Every 1.5 s it uses the
 * local player's 3x3 block of ids to decide, in the zhucheng map type, which other players get
 * DoInstantiateYuan and which get DestroyPlayerObjectsYuan.
 */
using UnityEngine;
using System.Collections;
using System;
using Array = UnityScript.Lang.Array;
[Serializable()]
public class Minimap : Song
{
    public PhotonView photonView;
    MonsterSpawn[] MonsterSp;
    npcAI[] npcs;
    /// <summary>
    /// Transforms the red monster dots follow, filled by UpdateMonster; Updateposition reads it by
    /// the same index as Monsterdot.
    /// </summary>
    private Transform[] MonsterSpt;
    private GameObject[] Monsters;
    private Transform[] teamPlayers;

    private MonsterSpawn[] BossSp;

    private GameObject[] NPC;
    private TriggerLoadLevel[] Portal;
    private TriggerExit ExitPortal;
    private Transform[] Monsterdot;
    public Transform reddot;
    public Transform greendot;
    public Transform bluedot;
    public Transform selfdot;
    public Transform ePortal;
    public Transform mPortal;
    public Transform taskdot;
    public Transform taskdot1;
    public Transform taskdot2;
    public Transform boosDot;
    private MapCamera mcamera;
    private float offsetx;
    private float offsety;
    public UILabel LabelZhuobiao;
    private Transform[] BossTrans;
    /// <summary>
    /// BossSptArray, BossSptTaskArray and BossTrans are parallel: index i of each refers to the
    /// same boss spawn point, because all three are built in one pass in CreateBossDot.
    /// </summary>
    private Array BossSptArray = new Array();
    private Array BossSptTaskArray = new Array();
    private Transform useTaskTrans;
    private MonsterSpawn useTask;
    private Transform useBossTrans;
    private Transform[] TaskTrans;
    /// <summary>
    /// TaskSptArray, TaskSptAIArray and TaskTrans are parallel by index in the same way, built
    /// together in CreateTaskDot.
    /// </summary>
    private Array TaskSptArray = new Array();
    private Array TaskSptAIArray = new Array();
    private Transform useAITrans;
    private npcAI useAI;
    private Transform useTrans;
    private Transform[] PlayerSpt;
    private int playernum;
    [NonSerialized]
    public static string[] ppIDlist;
    /// <summary>
    /// The local player's four-character position id, set by UpDatePositiontable; SeePlayer reads
    /// characters 0-1 and 2-3 as two numbers.
    /// </summary>
    private string selfppID = "0000";
    private PlayerStatus[] gos;
    private PhotonPlayer[] otherp;
    private Vector3 Pos = new Vector3(0, 0, 0);
    private bool dd;
    /// <summary>
    /// Passed to DoInstantiateYuan for each remote player; Awake loads it from the PlayerPrefs key
    /// "PlayerNum" (default 5), and ChangeRemoteNum can change it later.
    /// </summary>
    private int remotenum = 10;

    /// <summary>
    /// Maps a Photon player ID to that player's position id string, filled on every client by the
    /// SynPositiontable RPC.
    /// </summary>
    public Hashtable Positiontable;
    private int k;
    private int zuobiaox;
    private int zuobiaoy;
    /// <summary>
    /// Starts every array empty so the update methods can loop over them before Start has filled
    /// them.
    /// </summary>
    public override void Awake()
    {
        otherp = new PhotonPlayer[0];
        MonsterSp = new MonsterSpawn[0];
        npcs = new npcAI[0];
        BossSp = new MonsterSpawn[0];
        MonsterSpt = new Transform[0];
        Monsters = new GameObject[0];
        teamPlayers = new Transform[0];
        NPC = new GameObject[0];
        Portal = new TriggerLoadLevel[0];
        Monsterdot = new Transform[0];
        TaskTrans = new Transform[0];
        PlayerSpt = new Transform[0];
        gos = new PlayerStatus[0];

        // Replaces the PhotonView with a freshly added one; Start fetches the new view after a
        // yield and gives it a fixed viewID so all clients address the same view for the RPC.
        Destroy(photonView);
        gameObject.AddComponent(typeof(PhotonView));

        remotenum = PlayerPrefs.GetInt("PlayerNum", 5);
        // Registers this instance globally so other scripts can reach the minimap, for example the
        // own character's PlayerStatus, which calls UpDatePositiontable.
        AllManage.mmp = this;
    }

    public override IEnumerator Start()
    {

        // Removes dot copies left under this transform from earlier instantiation; the Instantiate
        // calls below give each copy a name containing "(Clone)".
        foreach (Transform trans in transform)
        {
            if (trans.name.IndexOf("(Clone)") > 0)
            {
                Destroy((trans.gameObject));
            }
        }

        // Waits a frame so the Destroy queued in Awake has taken effect before GetComponent picks
        // up the added PhotonView.
        yield return null;
        photonView = (PhotonView)GetComponent(typeof(PhotonView));
        photonView.viewID = 889;
        photonView.observed = this;
        Positiontable = new Hashtable();
        ppIDlist = new string[9];
        for (int i = 0; i < 9; i++)
            ppIDlist[i] = "0000";
        mcamera = (MapCamera)FindObjectOfType(typeof(MapCamera));
        // The map camera's x and z become the minimap origin; they are read only once, so later
        // camera movement does not shift the dots.
        offsetx = mcamera.transform.position.x;
        offsety = mcamera.transform.position.z;

        // Moves the red and self dot prefabs to local y 300 so they start away from the mapped
        // area until UpSelfdot positions the self dot.
        reddot.localPosition = new Vector3(reddot.localPosition.x, 300, reddot.localPosition.z);
        selfdot.localPosition = new Vector3(selfdot.localPosition.x, 300, selfdot.localPosition.z);

        yield return null;
        // The order and waits matter: each creation step finds its scene objects at the moment it
        // runs, and each repeating update that follows assumes its dot array has already been
        // built.
        InvokeRepeating("SeePlayer", 0, 1.5f);
        InvokeRepeating("UpSelfdot", 2.0f, 0.3f);
        yield return new WaitForSeconds(2.5f);
        upMonsterdots();
        yield return new WaitForSeconds(1.5f);
        UpdateNPCposition();
        yield return null;
        UpdatePortalosition();
        yield return null;
        CreatTeamDot();
        yield return null;
        CreateTaskDot();
        yield return null;
        CreateBossDot();

        yield return null;
        InvokeRepeating("Updateteamposition", 2.0f, 1.5f);
        yield return null;
        InvokeRepeating("UpdateTaskPosition", 2.0f, 1.5f);
        yield return null;
        InvokeRepeating("UpdateBossPosition", 2.0f, 1.5f);
    }

    /// <summary>
    /// Rebuilds the boss dots from scratch: it collects spawn points of type boss1 or boss2,
    /// destroys any earlier boss dots, then creates one boosDot copy per boss.
    /// </summary>
    public virtual void CreateBossDot()
    {
        int i;
        int j;
        BossSptArray = new Array();
        BossSptTaskArray = new Array();
        BossSp = (MonsterSpawn[])FindObjectsOfType(typeof(MonsterSpawn));
        for (j = 0; j < BossSp.Length; j++)
        {
            // Only these two spawn types count as bosses; other spawn points are handled by the
            // red monster dots.
            if (BossSp[j].spType == SpawnPointType.boss1 || BossSp[j].spType == SpawnPointType.boss2)
            {
                BossSptArray.Add(BossSp[j].transform);
                BossSptTaskArray.Add(BossSp[j]);
            }
        }
        if (BossTrans != null && BossTrans.Length > 0)
        {
            for (j = 0; j < BossTrans.Length; j++)
            {
                if (BossTrans[j] != null)
                    UnityEngine.Object.Destroy(BossTrans[j].gameObject);
            }
        }
        BossTrans = new Transform[BossSptArray.Count];
        for (j = 0; j < BossTrans.Length; j++)
        {
            useTask = (MonsterSpawn)BossSptTaskArray[j];
            useTaskTrans = boosDot;
            BossTrans[j] = (Transform)Instantiate(useTaskTrans);
            // Reparenting keeps the world transform, so the prefab's localScale is copied back
            // afterwards to keep the dot at its designed size.
            BossTrans[j].parent = this.transform;
            BossTrans[j].localScale = useTaskTrans.localScale;
            // New dots start at local y 300, away from the mapped area, with z 0 so they share the
            // minimap's plane, until the first UpdateBossPosition call moves them.
            BossTrans[j].localPosition = new Vector3(BossTrans[j].localPosition.x, 300, BossTrans[j].localPosition.z);
            BossTrans[j].localPosition = new Vector3(BossTrans[j].localPosition.x, BossTrans[j].localPosition.y, 0);
        }

    }
    /// <summary>
    /// Runs every 1.5 s. It moves each boss dot to its spawn point's mapped position. With mapsize
    /// 100 and camera x 20, a spawn at world x 70 lands at (70-20)*80/100 = 40.
    /// </summary>
    public virtual void UpdateBossPosition()
    {
        for (int i = 0; i < BossSptArray.Count; i++)
        {
            // The cast and == use Unity's null check, so a destroyed spawn point sends its dot to
            // local y 300 instead of moving it.
            if (!((Transform)BossSptArray[i] == null))
            {
                useBossTrans = (Transform)BossSptArray[i];

                float x = (useBossTrans.transform.position.x - offsetx) * 80 / MapCamera.mapsize;
                BossTrans[i].localPosition = new Vector3(x, BossTrans[i].localPosition.y, BossTrans[i].localPosition.z);

                float z = (useBossTrans.transform.position.z - offsety) * 80 / MapCamera.mapsize;
                BossTrans[i].localPosition = new Vector3(BossTrans[i].localPosition.x, z, BossTrans[i].localPosition.z);
            }
            else
            {
                if (BossTrans.Length - 1 >= i)
                {
                    BossTrans[i].localPosition = new Vector3(BossTrans[i].localPosition.x, 300, BossTrans[i].localPosition.z);
                }
            }
        }
    }
    /// <summary>
    /// Rebuilds task dots for every npcAI whose canFuhao is set, destroying earlier task dots
    /// first, and picks the prefab by fuhaoID.
    /// </summary>
    public virtual void CreateTaskDot()
    {
        int i;
        int j;
        TaskSptArray = new Array();
        TaskSptAIArray = new Array();
        npcs = (npcAI[])FindObjectsOfType(typeof(npcAI));
        for (j = 0; j < npcs.Length; j++)
        {
            if (npcs[j].canFuhao)
            {
                TaskSptArray.Add(npcs[j].transform);
                TaskSptAIArray.Add(npcs[j]);
            }
        }

        if (TaskTrans != null && TaskTrans.Length > 0)
        {
            for (j = 0; j < TaskTrans.Length; j++)
            {
                if (TaskTrans[j] != null)
                    UnityEngine.Object.Destroy(TaskTrans[j].gameObject);
            }
        }

        TaskTrans = new Transform[TaskSptArray.Count];
        for (j = 0; j < TaskTrans.Length; j++)
        {
            useAI = (npcAI)TaskSptAIArray[j];

            // fuhaoID 0, 1 and 2 choose taskdot, taskdot1 and taskdot2; any other value leaves
            // useAITrans holding whatever prefab the field already had.
            if (useAI.fuhaoID == 0)
                useAITrans = taskdot;
            else if (useAI.fuhaoID == 1)
                useAITrans = taskdot1;
            else if (useAI.fuhaoID == 2)
                useAITrans = taskdot2;

            TaskTrans[j] = (Transform)Instantiate(useAITrans);
            TaskTrans[j].parent = this.transform;
            TaskTrans[j].localScale = useAITrans.localScale;
            TaskTrans[j].localPosition = new Vector3(TaskTrans[j].localPosition.x, 300, TaskTrans[j].localPosition.z);
            TaskTrans[j].localPosition = new Vector3(TaskTrans[j].localPosition.x, TaskTrans[j].localPosition.y, 0);
        }
    }
    /// <summary>
    /// Runs every 1.5 s. It places each task dot at its NPC's mapped position, or at local y 300
    /// once that NPC's transform is destroyed.
    /// </summary>
    public virtual void UpdateTaskPosition()
    {
        for (int i = 0; i < TaskSptArray.Count; i++)
        {
            if (!((Transform)TaskSptArray[i] == null))
            {
                useTrans = (Transform)TaskSptArray[i];

                float x = (useTrans.transform.position.x - offsetx) * 80 / MapCamera.mapsize;
                TaskTrans[i].localPosition = new Vector3(x, TaskTrans[i].localPosition.y, TaskTrans[i].localPosition.z);

                float z = (useTrans.transform.position.z - offsety) * 80 / MapCamera.mapsize;
                TaskTrans[i].localPosition = new Vector3(TaskTrans[i].localPosition.x, z, TaskTrans[i].localPosition.z);
            }
            else
            {
                if (TaskTrans.Length - 1 >= i)
                    TaskTrans[i].localPosition = new Vector3(TaskTrans[i].localPosition.x, 300, TaskTrans[i].localPosition.z);
            }
        }
    }
    /// <summary>
    /// Fills MonsterSpt before GreatReddot so the red dot array gets the same length. It then
    /// refreshes targets every 3 s and positions every 1 s.
    /// </summary>
    public virtual void upMonsterdots()
    {
        UpdateMonster();
        GreatReddot();
        InvokeRepeating("UpdateMonster", 2, 3);
        InvokeRepeating("Updateposition", 2, 1);
    }
    /// <summary>
    /// Creates a fixed pool of seven blue team dots, all starting at local y 300;
    /// Updateteamposition only moves them and never adds more.
    /// </summary>
    public virtual void CreatTeamDot()
    {
        PlayerSpt = new Transform[7];
        for (int i = 0; i < 7; i++)
        {
            PlayerSpt[i] = (Transform)Instantiate(bluedot);
            PlayerSpt[i].parent = this.transform;
            PlayerSpt[i].localScale = bluedot.localScale;
            PlayerSpt[i].localPosition = new Vector3(PlayerSpt[i].localPosition.x, 300, PlayerSpt[i].localPosition.z);
            PlayerSpt[i].localPosition = new Vector3(PlayerSpt[i].localPosition.x, PlayerSpt[i].localPosition.y, 0);
        }
    }
    /// <summary>
    /// Runs every 1.5 s. In the jingjichang map type, teammates are matched by PVP team string in a
    /// 7-slot array; otherwise they are matched by TeamID in a 4-slot array.
    /// </summary>
    public virtual void Updateteamposition()
    {
        if (UIControl.mapType == MapType.jingjichang)
            teamPlayers = FindPVPPlayers();
        else
            teamPlayers = FindFBPlayers();
       
        int k = 0;
        for (int i = 0; i < teamPlayers.Length; i++)
        {
            // Filled slots move dot i to the teammate's mapped position. Empty slots move dot i to
            // local y 300, so in the 4-slot case dots 4-6 are never moved.
            if (teamPlayers[i] != null)
            {
                if (PlayerSpt.Length - 1 >= i)
                {
                    float x = (teamPlayers[i].position.x - offsetx) * 80 / MapCamera.mapsize;
                    PlayerSpt[i].localPosition = new Vector3(x, PlayerSpt[i].localPosition.y, PlayerSpt[i].localPosition.z);
                    float z = (teamPlayers[i].position.z - offsety) * 80 / MapCamera.mapsize;
                    PlayerSpt[i].localPosition = new Vector3(PlayerSpt[i].localPosition.x, z, PlayerSpt[i].localPosition.z);
                }
            }
            else
            {
                if (PlayerSpt.Length - 1 >= i)
                    PlayerSpt[i].localPosition = new Vector3(PlayerSpt[i].localPosition.x, 300, PlayerSpt[i].localPosition.z);
            }
        }
    }

    /// <summary>
    /// Collects PlayerStatus transforms whose PVPmyTeam equals the main character's, in
    /// FindObjectsOfType order, into a 7-slot array.
    /// </summary>
    private Transform[] FindPVPPlayers()
    {
        Transform[] player = null;
        player = new Transform[7];
        int i = 0;
        string myTeamSigal = default(string);
        if (PlayerStatus.MainCharacter)
        {
            myTeamSigal = ((PlayerStatus)PlayerStatus.MainCharacter.GetComponent(typeof(PlayerStatus))).PVPmyTeam;
        }
        // The search runs only when the main character's team string is not empty.
        if (myTeamSigal != string.Empty)
        {
            string otherteam = null;
            gos = (PlayerStatus[])FindObjectsOfType(typeof(PlayerStatus));
            foreach (PlayerStatus go in gos)
            {
                if (go.transform != PlayerStatus.MainCharacter)
                    otherteam = go.PVPmyTeam;
                if (otherteam == myTeamSigal)
                {
                    player[i] = go.transform;
                    i++;
                }

            }
        }
        return player;
    }
    /// <summary>
    /// Same as FindPVPPlayers but matches on TeamID and stops after four matches; the search is
    /// skipped when the main character's TeamID is -1.
    /// </summary>
    private Transform[] FindFBPlayers()
    {
        Transform[] player = null;
        player = new Transform[4];
        int i = 0;
        int myTeamSigal = default(int);
        if (PlayerStatus.MainCharacter)
        {
            myTeamSigal = (PlayerStatus.MainCharacter.GetComponent<PlayerStatus>()).TeamID;
        }
        if (myTeamSigal != -1)
        {
            int otherteam = default(int);
            gos = (PlayerStatus[])FindObjectsOfType(typeof(PlayerStatus));
            foreach (PlayerStatus go in gos)
            {
                if (go.transform != PlayerStatus.MainCharacter)
                    otherteam = go.TeamID;
                if (otherteam == myTeamSigal)
                {
                    player[i] = go.transform;
                    i++;
                    if (i > 3)
                    {
                        break;
                    }
                }

            }
        }
        return player;
    }

    public virtual void ChangeRemoteNum(int i)
    {
        remotenum = i;
    }
    /// <summary>
    /// Remembers the local position id for SeePlayer and broadcasts the pair to every client, this
    /// one included, so all Positiontable copies get the entry.
    /// </summary>
    public virtual void UpDatePositiontable(int PlayerID, string PositionID)
    {
        selfppID = PositionID;
        photonView.RPC("SynPositiontable", PhotonTargets.All, PlayerID, PositionID);
    }

    /// <summary>
    /// Inserts or overwrites the entry, so repeated updates for one player keep a single, latest
    /// position id.
    /// </summary>
    [RPC()]
    public virtual void SynPositiontable(int PlayerID, string PositionID)
    {
        if (Positiontable.ContainsKey(PlayerID))
            Positiontable[PlayerID] = PositionID;
        else
            Positiontable.Add(PlayerID, PositionID);
    }

    /// <summary>
    /// Runs every 1.5 s. It rebuilds the 3x3 block of ids around selfppID and then decides, for
    /// each remote player, whether DoInstantiateYuan or DestroyPlayerObjectsYuan is called.
    /// </summary>
    public virtual void SeePlayer()
    {
        int i;
        for (i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                // Each half of the id is parsed, shifted by -1, 0 or +1 and turned back into text
                // without padding. For "1212" this gives "1111", "1112", "1113", "1211" … "1313";
                // for "0505" the first entry is "44".
                ppIDlist[i * 3 + j] = (UnityScript.Lang.UnityBuiltins.parseInt(selfppID.Substring(0, 2)) - 1 + i).ToString() + (UnityScript.Lang.UnityBuiltins.parseInt(selfppID.Substring(2, 2)) - 1 + j).ToString();
            }
        }
        otherp = PhotonNetwork.otherPlayers;
        // Outside zhucheng every remote player gets DoInstantiateYuan. In zhucheng a player gets
        // it only if their Positiontable id equals one of the nine neighbour ids, and
        // DestroyPlayerObjectsYuan otherwise, including players with no table entry yet.
        if (UIControl.mapType != MapType.zhucheng)
        {
            foreach (PhotonPlayer pp in otherp)
            {
                PhotonNetwork.DoInstantiateYuan(pp, remotenum);
            }
        }
        else
        {
            foreach (PhotonPlayer pp in otherp)
            {
                dd = false;
                for (i = 0; i < 9; i++)
                {
                    if (pp != null && Positiontable.ContainsKey(pp.ID) && Positiontable[pp.ID].ToString() == ppIDlist[i])
                        dd = true;
                }
                if (dd)
                {
                    PhotonNetwork.DoInstantiateYuan(pp, remotenum);
                }
                else
                {
                    PhotonNetwork.DestroyPlayerObjectsYuan(pp.ID);
                }
            }
        }
    }

    /// <summary>
    /// Refills MonsterSpt with a slot for each MonsterSpawn found. Spawn points that can spawn and
    /// are not cleared are listed first.
    /// </summary>
    public virtual void UpdateMonster()
    {
        MonsterSp = (MonsterSpawn[])FindObjectsOfType(typeof(MonsterSpawn));
        Monsters = GameObject.FindGameObjectsWithTag("Enemy");
        MonsterSpt = new Transform[MonsterSp.Length];
        k = 0;
        for (int i = 0; i < MonsterSp.Length; i++)
        {
            if (MonsterSp[i].IsAbleToSpawn() && !MonsterSp[i].IsCleared())
            {
                MonsterSpt[k] = MonsterSp[i].transform;
                k++;
            }
        }
        // When every spawn point qualified, no slots are left and the Enemy objects are not used.
        if (k == MonsterSp.Length)
            return;

        // Remaining slots are filled with live "Enemy" tagged objects in found order until the
        // array is full. Slots past k stay null, and their dots get parked by Updateposition.
        for (int i = 0; i < Monsters.Length; i++)
        {
            if (k < MonsterSpt.Length && MonsterSpt[k] == null && Monsters[i])
            {
                MonsterSpt[k] = Monsters[i].transform;
                k++;
            }
        }
    }

    /// <summary>
    /// Called once from Start. It places one green dot per "NPC" tagged object at that object's
    /// mapped position; the dots are not kept, so NPCs that move later are not followed.
    /// </summary>
    public virtual void UpdateNPCposition()
    {
        NPC = GameObject.FindGameObjectsWithTag("NPC");
        Transform[] NPCSpt = null;
        NPCSpt = new Transform[NPC.Length];
        for (int i = 0; i < NPC.Length; i++)
        {
            NPCSpt[i] = (Transform)Instantiate(greendot);
            NPCSpt[i].parent = this.transform;
            NPCSpt[i].localScale = greendot.localScale;

            float x = (NPC[i].transform.position.x - offsetx) * 80 / MapCamera.mapsize;
            NPCSpt[i].localPosition = new Vector3(x, NPCSpt[i].localPosition.y, NPCSpt[i].localPosition.z);

            float z = (NPC[i].transform.position.z - offsety) * 80 / MapCamera.mapsize;
            NPCSpt[i].localPosition = new Vector3(NPCSpt[i].localPosition.x, z, NPCSpt[i].localPosition.z);

            NPCSpt[i].localPosition = new Vector3(NPCSpt[i].localPosition.x, NPCSpt[i].localPosition.y, 0);
        }
    }
    /// <summary>
    /// Called once from Start. ePortal marks the first TriggerLoadLevel found, or the TriggerExit
    /// if there is none, and mPortal marks a second TriggerLoadLevel if one exists; otherwise each
    /// marker is left where it was.
    /// </summary>
    public virtual void UpdatePortalosition()
    {
        Portal = (TriggerLoadLevel[])FindObjectsOfType(typeof(TriggerLoadLevel));
        ExitPortal = (TriggerExit)FindObjectOfType(typeof(TriggerExit));

        Transform PortalSpt = null;
        Transform nPortalSpt = null;
        if (Portal.Length >= 1)
        {
            PortalSpt = Portal[0].transform;
        }
        else if (ExitPortal)
        {
            PortalSpt = ExitPortal.transform;
        }
        if (PortalSpt)
        {
            float xx = (PortalSpt.position.x - offsetx) * 80 / MapCamera.mapsize;
            ePortal.localPosition = new Vector3(xx, ePortal.localPosition.y, ePortal.localPosition.z);

            float zz = (PortalSpt.position.z - offsety) * 80 / MapCamera.mapsize;
            ePortal.localPosition = new Vector3(ePortal.localPosition.x, zz, ePortal.localPosition.z);
        }

        if (Portal.Length >= 2)
        {
            nPortalSpt = Portal[1].transform;
        }
        if (nPortalSpt)
        {
            float x = (nPortalSpt.position.x - offsetx) * 80 / MapCamera.mapsize;
            mPortal.localPosition = new Vector3(x, mPortal.localPosition.y, mPortal.localPosition.z);
            float z = (nPortalSpt.position.z - offsety) * 80 / MapCamera.mapsize;
            mPortal.localPosition = new Vector3(mPortal.localPosition.x, z, mPortal.localPosition.z);
        }
    }
    /// <summary>
    /// Creates one red dot per MonsterSpt slot at the time of the call; this array is not resized
    /// by later UpdateMonster calls.
    /// </summary>
    public virtual void GreatReddot()
    {
        Monsterdot = new Transform[MonsterSpt.Length];
        for (int i = 0; i < MonsterSpt.Length; i++)
        {
            Monsterdot[i] = (Transform)Instantiate(reddot);
            Monsterdot[i].parent = this.transform;
            Monsterdot[i].localScale = reddot.localScale;
            Monsterdot[i].localPosition = new Vector3(Monsterdot[i].localPosition.x, Monsterdot[i].localPosition.y, 0);
        }
    }

    /// <summary>
    /// Runs every second. Dot i follows MonsterSpt[i], or moves to local y 200 when that slot is
    /// empty or destroyed.
    /// </summary>
    public virtual void Updateposition()
    {
        try
        {
            for (int i = 0; i < Monsterdot.Length; i++)
            {
                if (MonsterSpt[i])
                {
                    float x = (MonsterSpt[i].position.x - offsetx) * 80 / MapCamera.mapsize;
                    Monsterdot[i].localPosition = new Vector3(x, Monsterdot[i].localPosition.y, Monsterdot[i].localPosition.z);
                    float z = (MonsterSpt[i].position.z - offsety) * 80 / MapCamera.mapsize;
                    Monsterdot[i].localPosition = new Vector3(Monsterdot[i].localPosition.x, z, Monsterdot[i].localPosition.z);
                }
                else
                {
                    Monsterdot[i].localPosition = new Vector3(Monsterdot[i].localPosition.x, 200, Monsterdot[i].localPosition.z);
                }
            }
        }
        catch (Exception) { }
    }

    /// <summary>
    /// Runs every 0.3 s. It truncates the main character's world x and z to integers, maps them
    /// like the other dots and shows them as "x,z" in LabelZhuobiao.
    /// </summary>
    public virtual void UpSelfdot()
    {
        if (PlayerStatus.MainCharacter)
        {
            zuobiaox = (int)PlayerStatus.MainCharacter.position.x;
            zuobiaoy = (int)PlayerStatus.MainCharacter.position.z;
            float x = (zuobiaox - offsetx) * 80 / MapCamera.mapsize;
            selfdot.localPosition = new Vector3(x, selfdot.localPosition.y, selfdot.localPosition.z);
            float z = (zuobiaoy - offsety) * 80 / MapCamera.mapsize;
            selfdot.localPosition = new Vector3(selfdot.localPosition.x, z, selfdot.localPosition.z);
            // The dot is turned about its z axis by the negative of the character's yaw, so it
            // points the way the character faces on the map.
            selfdot.eulerAngles = new Vector3(selfdot.eulerAngles.x, selfdot.eulerAngles.y, -PlayerStatus.MainCharacter.eulerAngles.y);
            LabelZhuobiao.text = zuobiaox + "," + zuobiaoy;
        }
    }
}
