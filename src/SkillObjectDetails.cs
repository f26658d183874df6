/*
 * Drives a skill detail panel: it registers itself as the shared instance on Awake, runs the skill
 * setup coroutine whenever it is enabled, and fills the panel when one of the two showOneSkill
 * coroutines is started for a clicked skill item. The first overload shows a learnable skill with
 * its level, next-level text, the four slot labels and an icon name built from the ProID column.
 * The second shows an action entry with a name and sprite given by the caller. The upgrade button
 * calls upSkill, which dispatches on action. The select methods copy the last clicked item into a
 * slot, and closeThis hides the panel by moving it off-screen and deactivating it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SkillObjectDetails : MonoBehaviour
{
    /// <summary>
    /// Icon name prefix; the sprite becomes this + ProID value + useStr, so skillID "17" with ProID
    /// value X gives "ProID_" + X + "2".
    /// </summary>
    private string skillstr = "ProID_";

    public GameObject infoObj;

    public string skillID;

    public Skillclass scObj = null;

    public UISprite SpriteSkill;

    public UILabel LabelSkillName;

    public UILabel LabelSkillInfo;

    public Transform TransUpButton;

    /// <summary>
    /// The skill item object whose click opened the panel; upSkill, reOpenInfo and the select
    /// methods all act on it.
    /// </summary>
    public GameObject oldSkilObj;

    public UILabel LabelSkillName1;

    public UILabel LabelSkillName2;

    public UILabel LabelSkillName3;

    public UILabel LabelSkillName4;

    public UILabel LabelSkillLeve1;

    public UILabel LabelSkillLeve2;

    public UILabel LabelSkillLeve3;

    public UILabel LabelSkillLeve4;

    public UISprite Spriteskim1;

    public UISprite Spriteskim2;

    public UISprite Spriteskim3;

    public UISprite Spriteskim4;

    public UILabel Labelskim1;

    public UILabel Labelskim2;

    public UILabel Labelskim3;

    public UILabel Labelskim4;

    public UILabel LabelUpDate;

    public UILabel LabelNextLevel;

    public Transform parentUseButtons;

    public UISprite SpriteUpDate;

    /// <summary>
    /// Parsed from the whole level string; the select methods refuse to assign a slot while it is
    /// zero or below.
    /// </summary>
    public int skillLevel = 0;

    public UILabel LabelSkillUpdate;

    private string useStr;

    /// <summary>
    /// 0 sends updateSkill to oldSkilObj, 1 and 2 open lists behind server switches, and any other
    /// value makes upSkill do nothing.
    /// </summary>
    public int action = 0;

    /// <summary>
    /// Gate checked first in upSkill; both showOneSkill overloads set it before the panel appears.
    /// </summary>
    public bool upCanClick = false;

    /// <summary>
    /// The four slot items; a slot counts as filled when its invSprite is enabled, and the panel
    /// mirrors that state.
    /// </summary>
    public SkillItem skim1 = null;

    public SkillItem skim2 = null;

    public SkillItem skim3 = null;

    public SkillItem skim4 = null;

    public virtual void Awake()
    {
        // The instance is stored before SkillObjREtrun is called, so anything reached through that
        // call can read AllManage.SkillObjDet.
        AllManage.SkillObjDet = this;
        AllManage.UICLStatic.SkillObjREtrun();
    }

    public virtual void OnEnable()
    {
        // The coroutine runs on this component, so Unity stops it if this object is deactivated
        // before it finishes.
        this.StartCoroutine_Auto(AllManage.SkillCLStatic.SkillInit());
    }

    /// <summary>
    /// The first character of level is the displayed level digit, and checks below treat "0" and
    /// "3" as the two ends. Settings that affect the panel are applied first, then two frame waits
    /// pass before the panel is shown.
    /// </summary>
    public virtual IEnumerator showOneSkill(string level, Skillclass sc, string id, string info, bool canUp, GameObject obj)
    {
        this.skillLevel = UnityBuiltins.parseInt(level);
        {
            // Brings the use buttons back to y 0, because the action overload parks them at y
            // 3000.
            Vector3 position = this.parentUseButtons.localPosition;
            position.y = 0;
            this.parentUseButtons.localPosition = position;
        }
        this.action = 0;
        {
            Vector3 position = this.TransUpButton.localPosition;
            position.y = -194;
            this.TransUpButton.localPosition = position;
        }
        if (canUp)
        {
            this.upCanClick = true;
            this.SpriteUpDate.spriteName = "UIH_Minor_Button_N";
            this.LabelUpDate.text = AllManage.AllMge.Loc.Get("info681");
        }
        else
        {
            this.upCanClick = false;
            this.SpriteUpDate.spriteName = "UIH_Minor_Button_O";
        }
        // this.skillID still holds the previously shown id here, because the new id is stored only
        // after the frame waits. Example: level "2" and id "5" give GetNextLL(4, 2) followed by
        // the localized suffix, while a digit of 3 or more gets a fixed text.
        if (this.skillID.Length < 2)
        {
            this.LabelNextLevel.text = string.Empty;
        }
        else if (UnityBuiltins.parseInt(level.Substring(0, 1)) < 3)
        {
            this.LabelNextLevel.text = RuntimeServices.op_Addition((object)AllManage.SkillCLStatic.GetNextLL(UnityBuiltins.parseInt(id) - 1, UnityBuiltins.parseInt(level.Substring(0, 1))), AllManage.AllMge.Loc.Get("info734"));
        }
        else
        {
            this.LabelNextLevel.text = AllManage.AllMge.Loc.Get("info735");
        }
        this.oldSkilObj = obj;
        // For a filled slot, SetSkillLabelAsID gets an array of the slot's skill id, name label
        // and level label, in that order, and fills both labels.
        if (this.skim1.invSprite.enabled)
        {
            this.Spriteskim1.enabled = true;
            this.Labelskim1.text = AllManage.AllMge.Loc.Get(string.Empty);
            this.Spriteskim1.spriteName = this.skim1.invSprite.spriteName;
            object[] objs = new object[3];
            objs[0] = this.skim1.skillID;
            objs[1] = this.LabelSkillName1;
            objs[2] = this.LabelSkillLeve1;
            AllManage.SkillCLStatic.SetSkillLabelAsID(objs);
        }
        else
        {
            // An empty slot shows the placeholder text, hides its icon and clears both labels.
            this.Labelskim1.text = AllManage.AllMge.Loc.Get("messages061");
            this.Spriteskim1.enabled = false;
            this.LabelSkillName1.text = string.Empty;
            this.LabelSkillLeve1.text = string.Empty;
        }
        if (this.skim2.invSprite.enabled)
        {
            this.Labelskim2.text = AllManage.AllMge.Loc.Get(string.Empty);
            this.Spriteskim2.enabled = true;
            this.Spriteskim2.spriteName = this.skim2.invSprite.spriteName;
            object[] objsSkill2 = new object[3];
            objsSkill2[0] = this.skim2.skillID;
            objsSkill2[1] = this.LabelSkillName2;
            objsSkill2[2] = this.LabelSkillLeve2;
            AllManage.SkillCLStatic.SetSkillLabelAsID(objsSkill2);
        }
        else
        {
            this.Labelskim2.text = AllManage.AllMge.Loc.Get("messages061");
            this.Spriteskim2.enabled = false;
            this.LabelSkillName2.text = string.Empty;
            this.LabelSkillLeve2.text = string.Empty;
        }
        if (this.skim3.invSprite.enabled)
        {
            this.Labelskim3.text = AllManage.AllMge.Loc.Get(string.Empty);
            this.Spriteskim3.enabled = true;
            this.Spriteskim3.spriteName = this.skim3.invSprite.spriteName;
            object[] objsSkill3 = new object[3];
            objsSkill3[0] = this.skim3.skillID;
            objsSkill3[1] = this.LabelSkillName3;
            objsSkill3[2] = this.LabelSkillLeve3;
            AllManage.SkillCLStatic.SetSkillLabelAsID(objsSkill3);
        }
        else
        {
            this.Labelskim3.text = AllManage.AllMge.Loc.Get("messages061");
            this.Spriteskim3.enabled = false;
            this.LabelSkillName3.text = string.Empty;
            this.LabelSkillLeve3.text = string.Empty;
        }
        if (this.skim4.invSprite.enabled)
        {
            this.Labelskim4.text = AllManage.AllMge.Loc.Get(string.Empty);
            this.Spriteskim4.enabled = true;
            this.Spriteskim4.spriteName = this.skim4.invSprite.spriteName;
            object[] objsSkill4 = new object[3];
            objsSkill4[0] = this.skim4.skillID;
            objsSkill4[1] = this.LabelSkillName4;
            objsSkill4[2] = this.LabelSkillLeve4;
            AllManage.SkillCLStatic.SetSkillLabelAsID(objsSkill4);
        }
        else
        {
            this.Labelskim4.text = AllManage.AllMge.Loc.Get("messages061");
            this.Spriteskim4.enabled = false;
            this.LabelSkillName4.text = string.Empty;
            this.LabelSkillLeve4.text = string.Empty;
        }
        // Two frames pass before the panel moves to y 0 and activates, so slot updates started
        // above can settle before it appears.
        yield return default(object);
        yield return default(object);
        {
            Vector3 position = this.infoObj.transform.localPosition;
            position.y = 0;
            this.infoObj.transform.localPosition = position;
        }
        this.infoObj.SetActiveRecursively(true);
        // The id and class are stored only now; select and upgrade calls made during the two
        // frames still see the earlier values.
        this.skillID = id;
        this.scObj = sc;
        // Produces the localized name + "lv." + digit, for example "lv.2".
        this.LabelSkillName.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(AllManage.AllMge.Loc.Get(sc.name), "lv."), level.Substring(0, 1));
        this.LabelSkillInfo.text = info;
        // Digit "0" and digit "3" each get their own localized text; every other digit uses the
        // same text as the upgrade button.
        if (level.Substring(0, 1) == "0")
        {
            this.LabelSkillUpdate.text = AllManage.AllMge.Loc.Get("buttons824");
        }
        else if (level.Substring(0, 1) == "3")
        {
            this.LabelSkillUpdate.text = AllManage.AllMge.Loc.Get("buttons825");
        }
        else
        {
            this.LabelSkillUpdate.text = AllManage.AllMge.Loc.Get("info681");
        }
        // Ids above 15 are shifted down by 15 for the icon: "17" becomes "2" and "9" stays "9". If
        // parsing throws, useStr keeps its previous value.
        try
        {
            if (UnityBuiltins.parseInt(this.skillID) > 15)
            {
                this.useStr = (UnityBuiltins.parseInt(this.skillID) - 15).ToString();
            }
            else
            {
                this.useStr = this.skillID;
            }
        }
        catch (Exception)
        {
        }
        // Always reads ProID from the first row of InventoryControl.yt.
        this.SpriteSkill.spriteName = RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.skillstr, InventoryControl.yt.Rows[0]["ProID"].YuanColumnText), this.useStr);
    }

    /// <summary>
    /// Action-entry variant: the use buttons are hidden, actionID decides whether the button is
    /// clickable, and the caller supplies the name and sprite. Slot icons are mirrored, but slot
    /// labels are left unchanged.
    /// </summary>
    public virtual IEnumerator showOneSkill(string level, Skillclass sc, string id, string info, bool canUp, GameObject obj, int actionID, string spName, string skName)
    {
        this.skillLevel = UnityBuiltins.parseInt(level);
        {
            Vector3 position = this.TransUpButton.localPosition;
            position.y = -194;
            this.TransUpButton.localPosition = position;
        }
        {
            // y 3000 places the use buttons outside the visible area instead of deactivating them.
            Vector3 position = this.parentUseButtons.localPosition;
            position.y = 3000;
            this.parentUseButtons.localPosition = position;
        }
        this.action = actionID;
        {
            Vector3 position = this.TransUpButton.localPosition;
            position.y = -194;
            this.TransUpButton.localPosition = position;
        }
        // Any non-zero actionID makes the button clickable; upSkill then acts only for 1 and 2.
        if (actionID != 0)
        {
            this.upCanClick = true;
            this.LabelUpDate.text = AllManage.AllMge.Loc.Get("info681");
            this.SpriteUpDate.spriteName = "UIH_Minor_Button_N";
        }
        else
        {
            this.upCanClick = false;
            this.SpriteUpDate.spriteName = "UIH_Minor_Button_O";
        }
        this.oldSkilObj = obj;
        if (this.skillID.Length < 2)
        {
            this.LabelNextLevel.text = string.Empty;
        }
        else if (UnityBuiltins.parseInt(level.Substring(0, 1)) < 3)
        {
            this.LabelNextLevel.text = RuntimeServices.op_Addition((object)AllManage.SkillCLStatic.GetNextLL(UnityBuiltins.parseInt(id) - 1, UnityBuiltins.parseInt(level.Substring(0, 1))), AllManage.AllMge.Loc.Get("info734"));
        }
        else
        {
            this.LabelNextLevel.text = AllManage.AllMge.Loc.Get("info735");
        }
        if (this.skim1.invSprite.enabled)
        {
            this.Spriteskim1.enabled = true;
            this.Spriteskim1.spriteName = this.skim1.invSprite.spriteName;
            Debug.Log(RuntimeServices.op_Addition("ran5555555555555555555555============================", this.skim1.SkillObj.name));
        }
        else
        {
            this.Spriteskim1.enabled = false;
        }
        if (this.skim2.invSprite.enabled)
        {
            this.Spriteskim2.enabled = true;
            this.Spriteskim2.spriteName = this.skim2.invSprite.spriteName;
        }
        else
        {
            this.Spriteskim2.enabled = false;
        }
        if (this.skim3.invSprite.enabled)
        {
            this.Spriteskim3.enabled = true;
            this.Spriteskim3.spriteName = this.skim3.invSprite.spriteName;
        }
        else
        {
            this.Spriteskim3.enabled = false;
        }
        if (this.skim4.invSprite.enabled)
        {
            this.Spriteskim4.enabled = true;
            this.Spriteskim4.spriteName = this.skim4.invSprite.spriteName;
        }
        else
        {
            this.Spriteskim4.enabled = false;
        }
        yield return default(object);
        yield return default(object);
        {
            Vector3 position = this.infoObj.transform.localPosition;
            position.y = 0;
            this.infoObj.transform.localPosition = position;
        }
        this.infoObj.SetActiveRecursively(true);
        this.skillID = id;
        this.scObj = sc;
        this.LabelSkillName.text = skName;
        this.LabelSkillInfo.text = string.Empty;
        this.SpriteSkill.spriteName = spName;
        // Replaces the text set above once the panel is shown, so the button label for action
        // entries ends up as this key.
        this.LabelUpDate.text = AllManage.AllMge.Loc.Get("buttons001");
        {
            Vector3 position = this.TransUpButton.localPosition;
            position.y = -194;
            this.TransUpButton.localPosition = position;
        }
    }

    public virtual void close()
    {
        // Deferred through a coroutine so the hide happens one frame later, after the current
        // click has been handled.
        this.StartCoroutine_Auto(this.closeThis());
    }

    /// <summary>
    /// Off-screen placement and recursive deactivation reverse what showOneSkill does. If the panel
    /// is already inactive, nothing happens.
    /// </summary>
    public virtual IEnumerator closeThis()
    {
        yield return default(object);
        if (this.infoObj.active)
        {
            {
                Vector3 position = this.infoObj.transform.localPosition;
                position.y = 3000;
                this.infoObj.transform.localPosition = position;
            }
            this.infoObj.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Waits until closeThis has finished, waits one more frame, then sends OnClick to the source
    /// item so its own click handling opens the panel again. DontRequireReceiver means no error is
    /// raised if the item has no OnClick handler.
    /// </summary>
    public virtual IEnumerator reOpenInfo()
    {
        yield return this.StartCoroutine_Auto(this.closeThis());
        yield return default(object);
        // The bool conversion is false for a missing or destroyed object, so nothing is sent in
        // that case.
        if ((bool)this.oldSkilObj) this.oldSkilObj.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    public virtual void upSkill()
    {
        if (!this.upCanClick) return;
        switch (this.action)
        {
            case 0:
                if ((bool)this.oldSkilObj) this.oldSkilObj.SendMessage("updateSkill", SendMessageOptions.DontRequireReceiver);
                break;

            case 1:
                // A server switch value of "0" shows a localized message instead of opening the
                // list. Action 2 follows the same rule with a different switch.
                if (InRoom.GetInRoomInstantiate().GetServerSwitchString((yuan.YuanPhoton.BenefitsType)46) == "0")
                {
                    AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info645"));
                }
                else
                {
                    // The new-player info panel is closed before the list opens.
                    AllManage.UICLStatic.closeNewPlayerInfo();
                    this.StartCoroutine_Auto(AllManage.UICLStatic.cookReslist());
                }
                break;

            case 2:
                if (InRoom.GetInRoomInstantiate().GetServerSwitchString((yuan.YuanPhoton.BenefitsType)29) == "0")
                {
                    AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info645"));
                }
                else
                {
                    AllManage.UICLStatic.closeNewPlayerInfo();
                    AllManage.UICLStatic.produceReslist();
                }
                break;
        }
    }

    /// <summary>
    /// Copies the SkillItem on oldSkilObj into slot 1 through setRealSKill. This only happens when
    /// the shown level is above zero and a source object exists. select2 to select4 do the same for
    /// their slots.
    /// </summary>
    public virtual void select1()
    {
        if (this.skillLevel <= 0) return;
        if ((bool)this.oldSkilObj) this.StartCoroutine_Auto(this.skim1.setRealSKill((SkillItem)this.oldSkilObj.GetComponent(typeof(SkillItem))));
    }

    public virtual void select2()
    {
        if (this.skillLevel <= 0) return;
        if ((bool)this.oldSkilObj) this.StartCoroutine_Auto(this.skim2.setRealSKill((SkillItem)this.oldSkilObj.GetComponent(typeof(SkillItem))));
    }

    public virtual void select3()
    {
        if (this.skillLevel <= 0) return;
        if ((bool)this.oldSkilObj) this.StartCoroutine_Auto(this.skim3.setRealSKill((SkillItem)this.oldSkilObj.GetComponent(typeof(SkillItem))));
    }

    public virtual void select4()
    {
        if (this.skillLevel <= 0) return;
        if ((bool)this.oldSkilObj) this.StartCoroutine_Auto(this.skim4.setRealSKill((SkillItem)this.oldSkilObj.GetComponent(typeof(SkillItem))));
    }

    public virtual void Main()
    {
    }
}
