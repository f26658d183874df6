/*
 * Drives a task list panel: it rebuilds one row per active task of a player, shows the details and
 * rewards of a chosen task, and sends path-finding or abandon requests to the task worker.
 * SetPlayerTask clones the ebItem template for each non-null entry of nowTask and gives every row
 * a back-reference and index. It auto-selects the row from slot 0, and that row calls SelectOneInv
 * and ShowTaskInfo here. ShowTaskInfo stores the chosen PrivateTask in pTask, which FindWay and
 * fangqi read later, so a task must be shown before either runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using yuan.YuanMemoryDB;

[Serializable()]
public class TaskNowControl : MonoBehaviour
{
    public MainPlayerStatus PlayerTask;
    public TaskNowControlItem[] tncItem;
    public TweenPosition TweenNowTask;

    DungeonControl dungcl;

    public GameObject wuneirong;
    public TaskNowControlItem ebItem;
    public TaskNowControlItem[] invItemArray;
    public Transform invParent;

    public UIGrid GID;
    public UILabel LabelName;
    public UILabel LabelInfo;
    public UILabel LabelNPC1;
    public UILabel LabelNPC2;
    public UILabel LabelReward;
    public UILabel LabelGold;    
    public UILabel LabelExp;    
    public UILabel LabelBlood;    
    public UILabel LableJinDu;
    public UISprite SpriteExp;
    public UISprite invSprite;
    public UIPanel ObjPanel;


    public UISprite QualitySprite;

    MainTaskWork mtw;

    public InventoryItem inv;

    public TaskDescriptionItem tdi;

    public GameObject infoObj;
    public PrivateTask pTask;

    public UISprite[] SpriteBianKuang;

    public GameObject objItem;
    public GameObject objGold;
    public GameObject objExp;
    public GameObject objRank;

    public GameObject rewardObj1;
    public GameObject rewardObj2;
    public GameObject rewardObj3;
    public GameObject rewardObj4;

    PlayerStatus ps;


    public virtual void Awake()
    {
        // These are cached once here. ShowTaskInfo, ShowTaskInfooo, FindWay and fangqi dereference
        // them, so those methods must run after Awake.
        dungcl = AllManage.dungclStatic;
        mtw = AllManage.mtwStatic;
    }
    public virtual IEnumerator SetPlayerTask(MainPlayerStatus p)
    {
        // The details panel stays hidden until a row selects a task, and the rebuild below waits
        // three frames before touching any rows.
        this.infoObj.gameObject.SetActiveRecursively(false);
        int i;
        this.PlayerTask = p;
        yield return null;
        yield return null;
        yield return null;
        // Old rows are destroyed before new ones are added, so the list holds only the tasks of p.
        this.invClear();
        for (i = 0; i < this.PlayerTask.nowTask.Length; i++)
        {
            TaskNowControlItem aic = null;
            if (this.PlayerTask.nowTask[i] != null)
            {
                int offset;
                GameObject go;
                Vector3 v3;
                
                // Each non-null task moves wuneirong to local y 3000; with no tasks it keeps its
                // current position.
                offset = 3000;
                v3 = this.wuneirong.transform.localPosition;
                v3.y = offset;
                this.wuneirong.transform.localPosition = v3;

                // Each clone goes under invParent with its local z reset to 0. It receives its
                // task, this controller and slot index i, and it later passes that index back to
                // ShowTaskInfo.
                go = ((GameObject)(UnityEngine.Object.Instantiate(this.ebItem.gameObject)));
                go.transform.parent = this.invParent;
                offset = 0;
                v3 = go.transform.localPosition;
                v3.z = offset;
                go.transform.localPosition = v3;
                aic = ((TaskNowControlItem)(go.GetComponent(typeof(TaskNowControlItem))));
                aic.ShowNowTaskItem(this.PlayerTask.nowTask[i]);
                aic.TaskNowCL = this;
                aic.id = i;
                this.addInvItem(aic);
            }
            // aic is reset to null on every pass, so auto-selection happens only when slot 0
            // itself holds a task. If slot 0 is empty, no row is selected even when later slots
            // are filled.
            if ((bool)aic && i == 0)
            {
                aic.FindWay();
            }
        }
        yield return null;
        // The grid reposition is requested one frame after the last row is added, once the full
        // set exists.
        this.GID.repositionNow = true;
    }
    public virtual void resetList()
    { }
    /// <summary>
    /// Rows are matched by reference: the given row gets SelectMe and every other row gets
    /// DontSelectMe. Passing a row that is not in the array leaves all rows unselected.
    /// </summary>
    public virtual void SelectOneInv(TaskNowControlItem ebi)
    {
        int i;
        for (i = 0; i < this.invItemArray.Length; i++)
        {
            if (this.invItemArray[i] == ebi)
            {
                this.invItemArray[i].SelectMe();
            }
            else
            {
                this.invItemArray[i].DontSelectMe();
            }
        }
    }
    /// <summary>
    /// Grows the array by one, copies the old entries and appends ebi last; invItemArray must not
    /// be null.
    /// </summary>
    public virtual void addInvItem(TaskNowControlItem ebi)
    {
        TaskNowControlItem[] oldinvitemarray;
        oldinvitemarray = this.invItemArray;
        this.invItemArray = new TaskNowControlItem[(this.invItemArray.Length + 1)];
        int i;
        for (i = 0; i < (this.invItemArray.Length - 1); i++)
        {
            this.invItemArray[i] = oldinvitemarray[i];
        }
        this.invItemArray[(this.invItemArray.Length - 1)] = ebi;
    }
    /// <summary>
    /// The Unity truthiness check skips entries that are null or already destroyed. The array is
    /// then replaced by an empty one, which addInvItem extends.
    /// </summary>
    public virtual void invClear()
    {
        int i;
        for (i = 0; i < this.invItemArray.Length; i++)
        {
            if (this.invItemArray[i])
            {
                UnityEngine.Object.Destroy(this.invItemArray[i].gameObject);
            }
        }
        this.invItemArray = new TaskNowControlItem[0];
    }
    public virtual void TweenBack()
    {
        // Clears the task held by each tncItem entry, then hides the details panel and starts the
        // show0 coroutine on the shared UI object.
        for (int i = 0; i < tncItem.Length; i++)
            tncItem[i].pTask = null;


        infoObj.gameObject.SetActiveRecursively(false);
        StartCoroutine(AllManage.UIALLPCStatic.show0());
    }
    public virtual void ShowTaskInfo(PrivateTask p, int id)
    {
        this.pTask = p;
        // Progress is capped at the required count, so 7 done of 5 required displays 5/5.
        int doneNum = p.doneNum;
        if (doneNum > p.task.doneNum)
            doneNum = p.task.doneNum;

        this.LableJinDu.text = "(" + UIControl.taskLeixingStrs[this.pTask.task.leixing] + ")" + this.pTask.task.ComplateInfo + " " + doneNum + "/" + p.task.doneNum;

        this.infoObj.gameObject.SetActiveRecursively(true);
        this.LabelName.text = "(" + UIControl.taskLeixingStrs[this.pTask.task.leixing] + ")" + p.task.taskName;
        this.LabelInfo.text = p.task.reward.taskDescription;
        this.LabelNPC1.text = dungcl.GetNPCNameAsbianhao(p.task.mainNPC.id);
        if (p.task.taskType == MainTaskType.duihua)
        {
            // For duihua tasks, the target NPC ID is the first four characters of doneType parsed
            // as an integer, which drops leading zeros ("0123..." gives "123"). A doneType that is
            // shorter than four characters or not numeric throws.
            this.LabelNPC2.text = dungcl.GetNPCNameAsID(int.Parse(p.task.doneType.Substring(0, 4)).ToString());
        }
        else
        {
            this.LabelNPC2.text = dungcl.GetNPCNameAsbianhao(p.task.mainNPC.id);
        }

        // A non-zero gold reward also refreshes the SpriteExp icon and size from rewardExpType; a
        // zero reward skips that and hides objGold. Like objExp and objRank, objGold is only
        // deactivated here and never reactivated.
        if (p.task.reward.gold != 0)
        {
            this.LabelGold.text = p.task.reward.gold.ToString();
            this.SpriteExp.atlas = AllResources.ar.GetTaskRewardAtlasAsType(p.task.reward.rewardExpType);
            this.SpriteExp.spriteName = AllResources.ar.GetTaskRewardIconAsType(p.task.reward.rewardExpType);
            this.SpriteExp.width = (int)(AllResources.ar.GetTaskRewardRectAsType(p.task.reward.rewardExpType).x);
            this.SpriteExp.height = (int)(AllResources.ar.GetTaskRewardRectAsType(p.task.reward.rewardExpType).y);
        }
        else
        {
            objGold.SetActiveRecursively(false);
        }


        if (p.task.reward.exp != 0)
        {
            this.LabelExp.text = p.task.reward.exp.ToString();
        }
        else
        {
            objExp.SetActiveRecursively(false);
        }

        if (p.task.reward.rank != 0)
        {
            this.LabelBlood.text = p.task.reward.rank.ToString();
        }
        else
        {
            objRank.SetActiveRecursively(false);
        }

        // When no item ID is set, or the lookup returns null, inv is cleared and the icon, panel
        // and quality sprite are disabled.
        if (p.task.reward.itemId != string.Empty)
        {
            this.inv = AllResources.InvmakerStatic.GetItemInfo(p.task.reward.itemId, this.inv);
            if (this.inv != null)
            {
                this.invSprite.enabled = true;
                this.ObjPanel.enabled = true;
                this.invSprite.spriteName = this.inv.atlasStr;

                if ((bool)this.QualitySprite)
                {
                    this.QualitySprite.enabled = true;
                    this.QualitySprite.spriteName = "yanse" + this.inv.itemQuality;
                }

                this.tdi.inv = this.inv;
                this.tdi.ShowLabelName();
            }
            else
            {
                objItem.SetActiveRecursively(false);
                this.inv = null;
                this.invSprite.enabled = false;
                this.ObjPanel.enabled = false;

                if ((bool)this.QualitySprite)
                {
                    this.QualitySprite.enabled = false;
                }
            }
        }
        else
        {
            objItem.SetActiveRecursively(false);
            this.inv = null;
            this.invSprite.enabled = false;
            this.ObjPanel.enabled = false;

            if ((bool)this.QualitySprite)
            {
                this.QualitySprite.enabled = false;
            }
        }

    }
    /// <summary>
    /// Abandons the task last stored by ShowTaskInfo, so pTask must be set before this is called.
    /// </summary>
    public virtual void fangqi()
    {
        mtw.FangQiAs(this.pTask.task);
        StartCoroutine(AllManage.UIALLPCStatic.show0());
    }
    /// <summary>
    /// Variant for a bare MainTask. Rewards of zero or less hide rewardObj1, rewardObj2 and
    /// rewardObj4, each only if it is assigned, while the labels are still written with the raw
    /// values.
    /// </summary>
    public virtual void ShowTaskInfooo(MainTask p)
    {

        this.infoObj.gameObject.SetActiveRecursively(true);
        this.LabelName.text = "(" + UIControl.taskLeixingStrs[p.leixing] + ")" + p.taskName;
        this.LabelInfo.text = p.reward.taskDescription;
        this.LabelNPC1.text = dungcl.GetNPCNameAsbianhao(p.mainNPC.id);

        if (p.taskType == MainTaskType.duihua)
        {
            this.LabelNPC2.text = dungcl.GetNPCNameAsID(int.Parse(p.doneType.Substring(0, 4)).ToString());
        }
        else
        {
            this.LabelNPC2.text = dungcl.GetNPCNameAsbianhao(p.mainNPC.id);
        }

        if (p.reward.gold <= 0)
        {
            if (rewardObj1)
                rewardObj1.SetActiveRecursively(false);
        }

        if (p.reward.exp <= 0)
        {
            if (rewardObj2)
                rewardObj2.SetActiveRecursively(false);
        }
        if (p.reward.rank <= 0)
        {
            if (rewardObj4)
                rewardObj4.SetActiveRecursively(false);
        }
        this.LabelGold.text = p.reward.gold.ToString();
        this.LabelExp.text = p.reward.exp.ToString();
        this.SpriteExp.atlas = AllResources.ar.GetTaskRewardAtlasAsType(p.reward.rewardExpType);
        this.SpriteExp.spriteName = AllResources.ar.GetTaskRewardIconAsType(p.reward.rewardExpType);
        this.SpriteExp.width = (int)(AllResources.ar.GetTaskRewardRectAsType(p.reward.rewardExpType).x);
        this.SpriteExp.height = (int)(AllResources.ar.GetTaskRewardRectAsType(p.reward.rewardExpType).y);

        this.LabelBlood.text = p.reward.rank.ToString();
        // rewardObj3 hides the item slot both when no item ID is set and when the lookup returns
        // null.
        if (p.reward.itemId != string.Empty)
        {
            this.inv = AllResources.InvmakerStatic.GetItemInfo(p.reward.itemId, this.inv);
            if (this.inv != null)
            {
                this.invSprite.enabled = true;
                this.invSprite.spriteName = this.inv.atlasStr;

                if ((bool)this.QualitySprite)
                {
                    this.QualitySprite.enabled = true;
                    this.QualitySprite.spriteName = "yanse" + this.inv.itemQuality;
                }

                this.tdi.inv = this.inv;
                this.tdi.ShowLabelName();
            }
            else
            {
                this.invSprite.enabled = false;

                if ((bool)this.QualitySprite)
                {
                    this.QualitySprite.enabled = false;
                }

                if (rewardObj3)
                    rewardObj3.SetActiveRecursively(false);
            }
        }
        else
        {
            this.inv = null;
            this.invSprite.enabled = false;

            if ((bool)this.QualitySprite)
            {
                this.QualitySprite.enabled = false;
            }

            if (rewardObj3)
                rewardObj3.SetActiveRecursively(false);
        }
    }
    public virtual void FindWay()
    {
        // Path-finding is allowed only on zhucheng and fuben map types; elsewhere a localized
        // message is shown instead.
        if (UIControl.mapType == MapType.zhucheng || UIControl.mapType == MapType.fuben)
        {
            // PlayerStatus is fetched from the main character once and cached. If no character
            // exists yet, or the player is dead, the call does nothing.
            if (ps == null && PlayerStatus.MainCharacter && PlayerStatus.MainCharacter != null)
            {
                ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
            }

            if (ps != null)
            {
                if (ps.dead == false)
                {
                    // Path-finding runs before TweenBack, which clears the rows' tasks and hides
                    // the panel; this.pTask itself is kept.
                    mtw.FindWay(pTask);
                    TweenBack();
                }
            }
        }
        else
        {
            AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info598"));
        }
    }
    public virtual void show0()
    {
        StartCoroutine(AllManage.UIALLPCStatic.show0());
    }
    static void Main()
    {
    }
}
