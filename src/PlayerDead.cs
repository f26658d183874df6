/*
 * Shows the local player's death panel and handles the ways out of it: free respawn, paid respawn,
 * respawn by item, watching another player in the arena, or returning to town. Awake registers the
 * component in AllManage and with the inventory control. Dead fills the labels and button states,
 * then starts a countdown that any respawn call stops by clearing bool30. Paid respawns go through
 * UseNewMoney, which calls realfuhuo2 or realfuhuo3 back by method name, so those names must stay
 * as they are.
 */
using UnityEngine;
using System.Collections;
using yuan.YuanPhoton;
using yuan.YuanMemoryDB;
using System.Collections.Generic;
using System;

[System.Serializable]
public class PlayerDead : MonoBehaviour
{
    public Transform Player;
    /// <summary>
    /// Resolved lazily from PlayerStatus.MainCharacter, because the main character may not exist
    /// yet when Awake runs.
    /// </summary>
    PlayerStatus ps;
    public GameObject parent;
    public GameObject parsentJingJi;
    public GameObject parsentZhanChang;
    public UILabel LabelHF1;
    public UILabel LabelHF2;
    public UILabel LabelChongSheng;
    public UISprite SpriteChongSheng;
    DungeonControl dungcl;
    public UISprite[] SpriteButtons;
    public GameObject fuhuo30;
    /// <summary>
    /// Stays true while the death panel waits for a choice. Every respawn path sets it to false,
    /// which ends Yield30FuHuo early and keeps fuhuo30 hidden.
    /// </summary>
    public bool bool30;
    public UILabel Label30;
    public int real30Time = 1;
    /// <summary>
    /// Raised only by fuhuo1. Each free respawn adds 20 seconds to the next countdown.
    /// </summary>
    public int times;
    /// <summary>
    /// Shared by every running Yield30FuHuo, so when two countdowns overlap, only one of them
    /// decrements during a given second.
    /// </summary>
    bool aa = true;
    InventoryControl invcl;
    public Transform Fpoint;

    public void Awake()
    {
        AllManage.pDeadStatic = this;
        // All three panels start hidden. Dead and LookOtherPlayer switch them on and off later.
        parent.SetActiveRecursively(false);
        parsentJingJi.SetActiveRecursively(false);
        parsentZhanChang.SetActiveRecursively(false);
        AllManage.pDeadStatic = this;
        invcl = AllManage.InvclStatic;
        // Gives the inventory control a back reference to this panel.
        invcl.plyDead = this;
        dungcl = AllManage.dungclStatic;
        if (ps == null && PlayerStatus.MainCharacter)
        {
            ps = (PlayerStatus)PlayerStatus.MainCharacter.GetComponent(typeof(PlayerStatus));
            Player = ps.transform;
        }
    }



    public void Start()
    {
        // Start only fills Player if Awake did not, for example when the main character appeared
        // between the two calls.
        if (Player == null)
            if (ps == null)
            {
                if (PlayerStatus.MainCharacter)
                {
                    ps = (PlayerStatus)PlayerStatus.MainCharacter.GetComponent(typeof(PlayerStatus));
                    Player = ps.transform;
                }
            }
            else
                Player = ps.transform;
    }



    /// <summary>
    /// Coroutine run when the player dies. level sets which paid respawn buttons are enabled.
    /// </summary>
    public IEnumerator Dead(int level)
    {
        
        // On this map, death hands off to the tower-floor loss handling and no death panel is
        // shown.
        if (Application.loadedLevelName == "Map721")
        {
            StartCoroutine(AllManage.UICLStatic.WowerFloorlose());
            yield break;
        }

        // Waits until the UI control clears showDeadYield before showing anything.
        while (AllManage.UICLStatic.showDeadYield)
            yield return null;

        if (UIControl.mapType == MapType.jingjichang)
        {
            if (ArenaControl.areType == ArenaType.juedou)
                StartCoroutine(AllManage.areCLStatic.OverDuel(false));

            // In an arena that is no longer running, the coroutine stops after ending the duel.
            if (!ArenaControl.ArenaIng)
                yield break;
        }

        switch (Application.loadedLevelName)
        {
            // These maps show no death panel at all. Map331 shows only the arena spectate panel.
            case "Map200":
                yield break;
            case "Map311":
                yield break;
            case "Map321":
                yield break;
            case "Map331":
                
                parsentJingJi.SetActiveRecursively(true);
                yield break;
                

        }



        if (ps == null && PlayerStatus.MainCharacter)
            ps = (PlayerStatus)PlayerStatus.MainCharacter.GetComponent(typeof(PlayerStatus));



        // SetLabelLanguageAsID composes the label from the Keys list, so Keys is cleared before
        // each label is built.
        AllManage.AllMge.Keys.Clear();
        AllManage.AllMge.Keys.Add("messages091");

        // Displayed free-respawn value is (level / FuHuobili + 0.8) × FuHuoChangliang. If the
        // division gives 2, the label shows 2.8 × FuHuoChangliang.
        AllManage.AllMge.Keys.Add((int.Parse(ps.Level) / (BtnGameManager.dicClientParms["FuHuobili"]) + 0.8f) * BtnGameManager.dicClientParms["FuHuoChangliang"]+"");

        AllManage.AllMge.Keys.Add("info335");
        AllManage.AllMge.SetLabelLanguageAsID(LabelHF1);


        AllManage.AllMge.Keys.Clear();
        AllManage.AllMge.Keys.Add("messages091");

        AllManage.AllMge.Keys.Add(BtnGameManager.dicClientParms["FuchouBlood"] + "");

        AllManage.AllMge.Keys.Add("messages053");
        AllManage.AllMge.SetLabelLanguageAsID(LabelHF2);

        int Num = 0;
        Num = invcl.NomDaojus("8861");
        AllManage.AllMge.Keys.Clear();
        AllManage.AllMge.Keys.Add("messages092");
        AllManage.AllMge.Keys.Add(Num + "");
        AllManage.AllMge.Keys.Add("messages093");
        AllManage.AllMge.SetLabelLanguageAsID(LabelChongSheng);
        // The _N sprite marks an enabled button and _O a disabled one. The fuhuo methods check
        // these names before acting.
        if (Num > 0)
            SpriteChongSheng.spriteName = "UIH_Main_Button_N";
        else
            SpriteChongSheng.spriteName = "UIH_Main_Button_O";


        // Level 9 enables neither paid respawn. Level 12 enables only the first. Level 15 or
        // higher enables both.
        if (level < 10)
        {
            SpriteButtons[0].spriteName = "UIH_Main_Button_O";
            SpriteButtons[1].spriteName = "UIH_Main_Button_O";
        }
        else if (level < 15)
        {
            SpriteButtons[0].spriteName = "UIH_Main_Button_N";
            SpriteButtons[1].spriteName = "UIH_Main_Button_O";
        }
        else
        {
            SpriteButtons[0].spriteName = "UIH_Main_Button_N";
            SpriteButtons[1].spriteName = "UIH_Main_Button_N";
        }


        StartCoroutine(AllManage.UIALLPCStatic.show0());
        AllManage.UIALLPCStatic.allPanel[0].ap[0].gameObject.SetActiveRecursively(false);
        AllManage.UIALLPCStatic.SkillUI.gameObject.active = false;
        dungcl.OneDead();
        // Checked before the panel is switched on, so a death is counted only if the panel was not
        // already showing.
        if (UIControl.mapType == MapType.jingjichang && AllManage.areCLStatic != null && !this.parent.active)
            AllManage.areCLStatic.AddBeKill();

        parent.SetActiveRecursively(true);
        fuhuo30.SetActiveRecursively(false);
        bool30 = true;
        StartCoroutine(Yield30FuHuo());
        AllManage.qrStatic.CloseAll();
    }

    public IEnumerator Yield30FuHuo()
    {
        // The countdown length grows with free respawns. With times = 2 it is 10 + 2 × 20 = 50
        // seconds.
        real30Time = 10 + times * 20;
        while (real30Time > 0 && bool30)
        {
            if (aa)
            {
                aa = false;
                real30Time--;
                Label30.text = real30Time.ToString();
                // The label updates once per second. The outer yield return null keeps the loop
                // polling bool30 between ticks.
                yield return new WaitForSeconds(1);
                aa = true;
            }
            yield return null;
        }
        // fuhuo30 appears only when the countdown ran out with no respawn chosen.
        if (bool30)
            fuhuo30.SetActiveRecursively(true);
    }








    public void LookOtherPlayer()
    {
        PlayerStatus[] otherPS = null;
        otherPS = (PlayerStatus[])FindObjectsOfType(typeof(PlayerStatus));

        if (ps == null && PlayerStatus.MainCharacter)
            ps = (PlayerStatus)Player.gameObject.GetComponent(typeof(PlayerStatus));
        // SetTarget is sent once per other player, so the camera ends up on the last one in the
        // array FindObjectsOfType returned.
        for (int i = 0; i < otherPS.Length; i++)
            if (otherPS[i].PlayerID != ps.PlayerID)
                Camera.main.SendMessage("SetTarget", otherPS[i].gameObject.transform, SendMessageOptions.DontRequireReceiver);

        parsentJingJi.SetActiveRecursively(false);

    }
    public void JingJiLiKai()
    {
        StartCoroutine(AllManage.areCLStatic.likai());
    }
    public void fuhuoChongSheng()
    {
        // Consumes one item 8861 only if at least one is held. Nothing happens otherwise.
        if (invcl.NomDaojus("8861") > 0)
        {
            AllManage.isDie = true;
            invcl.UseDaojuAsID("8861,01");
        }


    }
    public void doFuHuo()
    {
        bool30 = false;
        // Respawn mode 2, the same mode realfuhuo2 uses.
        Player.gameObject.SendMessage("Respawn", 2, SendMessageOptions.DontRequireReceiver);
        parent.SetActiveRecursively(false);

        StartCoroutine(AllManage.UIALLPCStatic.show0());
        AllManage.UIALLPCStatic.SkillUI.gameObject.active = true;
    }

    public void fuhuo1()
    {
        if (ps == null && PlayerStatus.MainCharacter)
            ps = (PlayerStatus)Player.gameObject.GetComponent(typeof(PlayerStatus));

        AllManage.isDie = true;
        times++;

        bool30 = false;
        // Respawn mode 1 is the free respawn. It needs no button check and no payment.
        Player.gameObject.SendMessage("Respawn", 1, SendMessageOptions.DontRequireReceiver);
        parent.SetActiveRecursively(false);
        StartCoroutine(AllManage.UIALLPCStatic.show0());
        AllManage.UIALLPCStatic.SkillUI.gameObject.active = true;
    }

    public void fuhuo2()
    {
        // Acts only when Dead enabled this button, which happens at level 10 or higher.
        if (SpriteButtons[0].spriteName == "UIH_Main_Button_N")
        {
            if (ps == null && PlayerStatus.MainCharacter)
                ps = (PlayerStatus)Player.gameObject.GetComponent(typeof(PlayerStatus));

            AllManage.isDie = true;
            // Charges by the player's level. On success the money call invokes realfuhuo2 on this
            // GameObject.
            AllManage.AllMge.UseNewMoney(UseMoneyType.fuhuo10, int.Parse(ps.Level), 0, string.Empty, this.gameObject, "realfuhuo2");
        }
        else
            AllManage.tsStatic.Show("tips040");

    }

    public void realfuhuo2()
    {
        Player.gameObject.SendMessage("Respawn", 2, SendMessageOptions.DontRequireReceiver);
        parent.SetActiveRecursively(false);
        bool30 = false;
        StartCoroutine(AllManage.UIALLPCStatic.show0());
        AllManage.UIALLPCStatic.SkillUI.gameObject.active = true;
    }

    public void fuhuo3()
    {
        if (SpriteButtons[1].spriteName == "UIH_Main_Button_N")
        {
            if (ps == null && PlayerStatus.MainCharacter)
                ps = (PlayerStatus)Player.gameObject.GetComponent(typeof(PlayerStatus));

            AllManage.isDie = true;
            // Same flow as fuhuo2 at the level-15 tier, calling realfuhuo3 back.
            AllManage.AllMge.UseNewMoney(UseMoneyType.fuhuo20, int.Parse(ps.Level), 0, string.Empty, this.gameObject, "realfuhuo3");
        }
        else
            AllManage.tsStatic.Show("tips041");
    }

    public void realfuhuo3()
    {
        Player.gameObject.SendMessage("Respawn", 3, SendMessageOptions.DontRequireReceiver);
        parent.SetActiveRecursively(false);
        // Only this respawn mode also reports a fuhuo behavior to the room.
        InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.fuhuo, string.Empty);
        bool30 = false;
        StartCoroutine(AllManage.UIALLPCStatic.show0());
        AllManage.UIALLPCStatic.SkillUI.gameObject.active = true;
    }

    public IEnumerator ButtonReturnTown()
    {
        AllManage.isDie = true;
        if (UIControl.mapType == MapType.jingjichang)
            InRoom.GetInRoomInstantiate().BattlefieldExit();
        InRoom.GetInRoomInstantiate().RemoveTempTeam();
        // Sets the scene that the loading screen will open, taken from DungeonControl.ReLevel.
        Loading.Level = DungeonControl.ReLevel;
        InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
        InRoom.GetInRoomInstantiate().PVP1InviteRemove();
        InRoom.GetInRoomInstantiate().PVPTeamDissolve();
        AllManage.UICLStatic.RemoveAllTeam();

        if (UIControl.mapType == MapType.jingjichang)
        {
            // Reads the room name here, before PhotonNetwork.LeaveRoom runs further down.
            InRoom.GetInRoomInstantiate().LeaveRoom(PhotonNetwork.room.name);
            InRoom.GetInRoomInstantiate().ActivityPVPRemove();
        }
        alljoy.DontJump = true;


        // Waits one frame after the room requests above and before leaving the Photon room.
        yield return null;
        PhotonNetwork.LeaveRoom();
        // Stops message processing before the loading scene starts.
        InRoom.isMessageQueueRunning = false;

        StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
    }
}
