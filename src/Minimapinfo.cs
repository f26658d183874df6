/*
 * Draws a minimap overlay by converting world X/Z positions into the local X/Y positions of dot
 * transforms parented to this object. The map camera's position is the origin and
 * MapCamera.mapsize is the scale. Start finds the camera and spawners, builds the monster list,
 * creates one red dot per spawner and one green dot per NPC, places the portal markers and creates
 * seven blue team dots. Each Callmap call then moves the self marker, monster dots and team dots;
 * NPC and portal markers are placed only once, in Start. Dots with nothing to show are parked at a
 * fixed local y instead of being destroyed.
 */
using System;
using UnityEngine;
using UnityScript;
/* minicamera,小地圖上面的某些類*/
[Serializable]
public class Minimapinfo : MonoBehaviour
{
    /// <summary>
    /// Every MonsterSpawn in the scene, found once in Start; its length fixes how many monster
    /// slots and red dots exist.
    /// </summary>
    private MonsterSpawn[] MonsterSp;
    /// <summary>
    /// Targets for the red dots, where slot i feeds Monsterdot[i]; UpdateMonster rebuilds it with
    /// spawners first and live enemies in the leftover slots, and null means an empty slot.
    /// </summary>
    private Transform[] MonsterSpt;
    private GameObject[] Monsters;
    private Transform[] teamPlayers;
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
    private MapCamera mcamera;
    /// <summary>
    /// World X and Z of the map camera, read once in Start and used as the minimap origin for every
    /// dot, so later camera movement is not picked up.
    /// </summary>
    private float offsetx;
    private float offsety;
    /// <summary>
    /// Number of world units that map to 80 local units on the minimap; it is 110 until Start
    /// replaces it with MapCamera.mapsize.
    /// </summary>
    private int size;
    public UILabel LabelZhuobiao;
    /// <summary>
    /// Seven reusable blue dots, indexed the same as the array returned by FindPVPPlayers or
    /// FindFBPlayers.
    /// </summary>
    private Transform[] PlayerSpt;
    private PlayerStatus[] gos;
    /// <summary>
    /// Number of filled slots in MonsterSpt after the last UpdateMonster call.
    /// </summary>
    private int k;
    /// <summary>
    /// Main character position truncated to whole units, shown in the label and used to place the
    /// self dot.
    /// </summary>
    private int zuobiaox;
    private int zuobiaoy;
    public Minimapinfo()
    {
        size = 110;
    }

    public virtual void Start()
    {
        // The camera must be found first, because the offsets and scale set below come from it.
        mcamera = (MapCamera)UnityEngine.Object.FindObjectOfType(typeof(MapCamera));
        offsetx = mcamera.transform.position.x;
        offsety = mcamera.transform.position.z;
        size = (int)MapCamera.mapsize;
        // The red and self templates are parked at y 300 before use; GreatReddot clones the red
        // one further down.
        Vector3 position = this.reddot.localPosition;
        position.y = 300;
        this.reddot.localPosition = position;
        position = this.selfdot.localPosition;
        position.y = 300;
        this.selfdot.localPosition = position;
        this.MonsterSp = (MonsterSpawn[])UnityEngine.Object.FindObjectsOfType(typeof(MonsterSpawn));
        // UpdateMonster has to run before GreatReddot, which sizes Monsterdot from
        // MonsterSpt.Length; that length equals the spawner count.
        this.UpdateMonster();
        this.GreatReddot();
        this.UpdateNPCposition();
        this.UpdatePortalosition();
        this.CreatTeamDot();
    }

    public virtual void Callmap()
    {
        this.UpSelfdot();
        // Updateposition runs before UpdateMonster, so the monster dots follow the list built by
        // the previous call or by Start, and the refreshed list only shows on the next call.
        this.Updateposition();
        this.UpdateMonster();
        this.Updateteamposition();
    }

    public virtual void CreatTeamDot()
    {
        // Seven dots match the largest array FindPVPPlayers returns; in other modes only the first
        // four are ever moved.
        this.PlayerSpt = new Transform[7];
        for (int i = 0; i < 7; i++)
        {
            this.PlayerSpt[i] = (Transform)UnityEngine.Object.Instantiate(this.bluedot);
            this.PlayerSpt[i].parent = transform;
            this.PlayerSpt[i].localScale = this.bluedot.localScale;
            Vector3 position = this.PlayerSpt[i].localPosition;
            position.y = 300;
            this.PlayerSpt[i].localPosition = position;
        }
    }

    public virtual void Updateteamposition()
    {
        // Arena maps (MapType.jingjichang) match players by team name with seven slots; all other
        // maps match by TeamID with four.
        if (UIControl.mapType == MapType.jingjichang)
        {
            this.teamPlayers = this.FindPVPPlayers();
        }
        else
        {
            this.teamPlayers = this.FindFBPlayers();
        }
        for (int i = 0; i < this.teamPlayers.Length; i++)
        {
            if (this.teamPlayers[i] != null)
            {
                Vector3 position = this.PlayerSpt[i].localPosition;
                // Example: with size 110 and a player 55 units east of the camera, x = 55 * 80 /
                // 110 = 40. World Z becomes local Y the same way, and local Z is forced to 0.
                position.x = (this.teamPlayers[i].position.x - this.offsetx) * 80 / (float)this.size;
                this.PlayerSpt[i].localPosition = position;
                position = this.PlayerSpt[i].localPosition;
                position.y = (this.teamPlayers[i].position.z - this.offsety) * 80 / (float)this.size;
                this.PlayerSpt[i].localPosition = position;
                position = this.PlayerSpt[i].localPosition;
                position.z = 0;
                this.PlayerSpt[i].localPosition = position;
            }
            else
            {
                // An empty slot parks its dot at y 300 and leaves its x as it was.
                Vector3 position = this.PlayerSpt[i].localPosition;
                position.y = 300;
                this.PlayerSpt[i].localPosition = position;
            }
        }
    }

    private Transform[] FindPVPPlayers()
    {
        // Collects the transforms whose PVPmyTeam equals the main character's team, in
        // FindObjectsOfType order, into a fixed array of seven; unused entries stay null, which
        // Updateteamposition treats as no player.
        Transform[] players = new Transform[7];
        int count = 0;
        string myTeam = null;
        if (PlayerStatus.MainCharacter)
        {
            myTeam = ((PlayerStatus)PlayerStatus.MainCharacter.GetComponent(typeof(PlayerStatus))).PVPmyTeam;
        }
        if (myTeam != string.Empty)
        {
            string team = null;
            this.gos = (PlayerStatus[])UnityEngine.Object.FindObjectsOfType(typeof(PlayerStatus));
            PlayerStatus[] statusArray = this.gos;
            int length = statusArray.Length;
            for (int i = 0; i < length; i++)
            {
                PlayerStatus status = statusArray[i];
                if (status.transform != PlayerStatus.MainCharacter)
                {
                    team = status.PVPmyTeam;
                }
                if (team == myTeam)
                {
                    players[count] = status.transform;
                    count++;
                }
            }
        }
        return players;
    }

    private Transform[] FindFBPlayers()
    {
        // Same search as FindPVPPlayers, but it matches TeamID and fills only four slots.
        Transform[] players = new Transform[4];
        int count = 0;
        int myTeamID = 0;
        if (PlayerStatus.MainCharacter)
        {
            myTeamID = ((PlayerStatus)PlayerStatus.MainCharacter.GetComponent(typeof(PlayerStatus))).TeamID;
        }
        // A TeamID of -1 skips the search and returns four nulls, so every checked team dot is
        // parked; with no main character, myTeamID stays 0 and the search still runs.
        if (myTeamID != -1)
        {
            int teamID = 0;
            this.gos = (PlayerStatus[])UnityEngine.Object.FindObjectsOfType(typeof(PlayerStatus));
            PlayerStatus[] statusArray = this.gos;
            int length = statusArray.Length;
            for (int i = 0; i < length; i++)
            {
                PlayerStatus status = statusArray[i];
                if (status.transform != PlayerStatus.MainCharacter)
                {
                    teamID = status.TeamID;
                }
                if (teamID == myTeamID)
                {
                    players[count] = status.transform;
                    count++;
                }
            }
        }
        return players;
    }

    public virtual void UpdateMonster()
    {
        this.Monsters = GameObject.FindGameObjectsWithTag("Enemy");
        // A fresh array the size of the spawner count is built on each call, so no old entries
        // survive and its length keeps matching Monsterdot.
        this.MonsterSpt = new Transform[this.MonsterSp.Length];
        this.k = 0;
        for (int index = 0; index < this.MonsterSp.Length; index++)
        {
            // Spawners that can still spawn and are not cleared take the first slots, in scene
            // order.
            if (this.MonsterSp[index].IsAbleToSpawn() && !this.MonsterSp[index].IsCleared())
            {
                this.MonsterSpt[this.k] = this.MonsterSp[index].transform;
                this.k++;
            }
        }
        // When every spawner qualifies, there is no room left, so live enemies are not added.
        if (this.k == this.MonsterSp.Length)
        {
            return;
        }
        for (int index = 0; index < this.Monsters.Length; index++)
        {
            // Remaining slots take Enemy-tagged objects in search order until the array is full,
            // and the truth test skips destroyed objects. Example: 5 spawners with 3 active and 10
            // enemies gives 3 spawner slots plus the first 2 enemies.
            if (this.k < this.MonsterSpt.Length && this.MonsterSpt[this.k] == null && this.Monsters[index])
            {
                this.MonsterSpt[this.k] = this.Monsters[index].transform;
                this.k++;
            }
        }
    }

    public virtual void UpdateNPCposition()
    {
        this.NPC = GameObject.FindGameObjectsWithTag("NPC");
        // One green dot is created and placed for each NPC-tagged object; the array is local, so
        // these dots are never moved or removed later.
        Transform[] npcDots = new Transform[this.NPC.Length];
        for (int i = 0; i < this.NPC.Length; i++)
        {
            npcDots[i] = (Transform)UnityEngine.Object.Instantiate(this.greendot);
            npcDots[i].parent = transform;
            npcDots[i].localScale = this.greendot.localScale;
            Vector3 position = npcDots[i].localPosition;
            position.x = (this.NPC[i].transform.position.x - this.offsetx) * 80 / (float)this.size;
            npcDots[i].localPosition = position;
            position = npcDots[i].localPosition;
            position.y = (this.NPC[i].transform.position.z - this.offsety) * 80 / (float)this.size;
            npcDots[i].localPosition = position;
            position = npcDots[i].localPosition;
            position.z = 0;
            npcDots[i].localPosition = position;
        }
    }

    public virtual void UpdatePortalosition()
    {
        this.Portal = (TriggerLoadLevel[])UnityEngine.Object.FindObjectsOfType(typeof(TriggerLoadLevel));
        this.ExitPortal = (TriggerExit)UnityEngine.Object.FindObjectOfType(typeof(TriggerExit));
        Transform exitTarget = null;
        Transform secondTarget = null;
        // The ePortal marker goes to the first TriggerLoadLevel, or to the TriggerExit when there
        // is none; with neither, it keeps its current position.
        if (this.Portal.Length >= 1)
        {
            exitTarget = this.Portal[0].transform;
        }
        else if (this.ExitPortal)
        {
            exitTarget = this.ExitPortal.transform;
        }
        if (exitTarget)
        {
            Vector3 position = this.ePortal.localPosition;
            position.x = (exitTarget.position.x - this.offsetx) * 80 / (float)this.size;
            this.ePortal.localPosition = position;
            position = this.ePortal.localPosition;
            position.y = (exitTarget.position.z - this.offsety) * 80 / (float)this.size;
            this.ePortal.localPosition = position;
            position = this.ePortal.localPosition;
            position.z = 0;
            this.ePortal.localPosition = position;
        }
        // Only a second TriggerLoadLevel moves mPortal, and any further ones get no marker.
        if (this.Portal.Length >= 2)
        {
            secondTarget = this.Portal[1].transform;
        }
        if (secondTarget)
        {
            Vector3 position = this.mPortal.localPosition;
            position.x = (secondTarget.position.x - this.offsetx) * 80 / (float)this.size;
            this.mPortal.localPosition = position;
            position = this.mPortal.localPosition;
            position.y = (secondTarget.position.z - this.offsety) * 80 / (float)this.size;
            this.mPortal.localPosition = position;
            position = this.mPortal.localPosition;
            position.z = 0;
            this.mPortal.localPosition = position;
        }
    }

    public virtual void GreatReddot()
    {
        // One red dot is created per monster slot, once; Updateposition depends on Monsterdot and
        // MonsterSpt having the same length.
        this.Monsterdot = new Transform[this.MonsterSpt.Length];
        for (int i = 0; i < this.MonsterSpt.Length; i++)
        {
            this.Monsterdot[i] = (Transform)UnityEngine.Object.Instantiate(this.reddot);
            this.Monsterdot[i].parent = transform;
            this.Monsterdot[i].localScale = this.reddot.localScale;
        }
    }

    public virtual void Updateposition()
    {
        for (int i = 0; i < this.Monsterdot.Length; i++)
        {
            Vector3 position;
            if (this.MonsterSpt[i])
            {
                position = this.Monsterdot[i].localPosition;
                position.x = (this.MonsterSpt[i].position.x - this.offsetx) * 80 / (float)this.size;
                this.Monsterdot[i].localPosition = position;
                position = this.Monsterdot[i].localPosition;
                position.y = (this.MonsterSpt[i].position.z - this.offsety) * 80 / (float)this.size;
                this.Monsterdot[i].localPosition = position;
                position = this.Monsterdot[i].localPosition;
                position.z = 0;
                this.Monsterdot[i].localPosition = position;
            }
            else
            {
                // Empty monster slots are parked at y 200 rather than the 300 used for the other
                // dots.
                position = this.Monsterdot[i].localPosition;
                position.y = 200;
                this.Monsterdot[i].localPosition = position;
            }
        }
    }

    public virtual void UpSelfdot()
    {
        if (PlayerStatus.MainCharacter)
        {
            // Truncating to int moves the self dot and the label in whole-unit steps; for example,
            // a position of (123.7, 45.2) shows as 123,45.
            this.zuobiaox = (int)PlayerStatus.MainCharacter.position.x;
            this.zuobiaoy = (int)PlayerStatus.MainCharacter.position.z;
            Vector3 position = this.selfdot.localPosition;
            position.x = (this.zuobiaox - this.offsetx) * 80 / (float)this.size;
            this.selfdot.localPosition = position;
            position = this.selfdot.localPosition;
            position.y = (this.zuobiaoy - this.offsety) * 80 / (float)this.size;
            this.selfdot.localPosition = position;
            position = this.selfdot.localPosition;
            position.z = 0;
            this.selfdot.localPosition = position;
            Vector3 eulerAngles = this.selfdot.eulerAngles;
            // The character's yaw about world Y becomes the marker's Z rotation, negated so the
            // marker turns the same way on the flat map.
            eulerAngles.z = -PlayerStatus.MainCharacter.eulerAngles.y;
            this.selfdot.eulerAngles = eulerAngles;
            // The label shows a Chinese prefix meaning current position coordinates, followed by
            // x,y.
            this.LabelZhuobiao.text = "当前位置坐标：" + this.zuobiaox + "," + this.zuobiaoy;
        }
    }
}
