/*
 * Fills the seven UILabel fields from the inventory data of the assigned BagItem. ShowLable first
 * empties every label, then writes the item name and the attack, armor and total captions with
 * their numbers. Numbers are turned into label text by adding an empty string through the Boo
 * runtime. OnEnable and Main have empty bodies.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
[System.Serializable]
public class BagIteamLable : MonoBehaviour
{
    public virtual void OnEnable()
    {

    }
    public virtual void ShowLable()
    {
        // Only LabelName is checked. When it is unassigned the method leaves every label
        // untouched, while bagiteam and its inv are used unchecked.
        if (null == this.LabelName)
        {
            return;
        }
        this.LabelName.text = string.Empty;
        this.LabelAckStr.text = string.Empty;
        this.LabelAckNumb.text = string.Empty;
        this.LabeltAmorStr.text = string.Empty;
        this.LabeltAmorNumb.text = string.Empty;
        this.LabelAllStr.text = string.Empty;
        this.LabelAllNumb.text = string.Empty;
        this.LabelName.text = this.bagiteam.inv.itemName;
        this.LabelAckStr.text = this.bagiteam.inv.ATatkStr;
        // For example, an attack value of 25 becomes the text "25".
        this.LabelAckNumb.text = RuntimeServices.op_Addition(this.bagiteam.inv.ATatk, string.Empty);
        this.LabeltAmorStr.text = this.bagiteam.inv.AtarmorStr;
        this.LabeltAmorNumb.text = RuntimeServices.op_Addition(this.bagiteam.inv.ATarmor, string.Empty);
        this.LabelAllStr.text = this.bagiteam.inv.ATzongfenStr;
        this.LabelAllNumb.text = RuntimeServices.op_Addition(this.bagiteam.inv.ATzongfen, string.Empty);
    }
    public BagItem bagiteam;
    public UILabel LabelName;
    public UILabel LabelAckStr;
    public UILabel LabelAckNumb;
    public UILabel LabeltAmorStr;
    public UILabel LabeltAmorNumb;
    public UILabel LabelAllStr;
    public UILabel LabelAllNumb;
    public virtual void Main()
    {

    }
}
