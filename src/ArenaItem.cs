/*
 * Shows one player's row on an arena results board. It fills the name, kill, death, score and
 * pvpPoint labels from a string dictionary, lights a team marker and picks a class head icon.
 * Later events raise the counters by reading each label's text back as a number, so the labels
 * themselves hold the running totals.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class ArenaItem : MonoBehaviour
{
    public ArenaControl areCL;
    public UISprite Spriteicon;
    public UILabel Labelname;
    public UILabel Labeljisha;
    public UILabel Labelsiwang;
    public UILabel Labeljiqiao;
    public UILabel Labelrongyu;
    public ArenaSettlement myAS;
    public UISprite[] SpriteTeams;
    /// <summary>
    /// Scratch value shared by every Set method; it holds only the last parsed label.
    /// </summary>
    private int useInt=0;

    public virtual void SetArenaItem(Dictionary<string,string> AS,int TeamID) {
        Labelname.text = AS["name"];
        Labeljisha.text = AS["kill"];
        Labelsiwang.text = AS["die"];
        Labeljiqiao.text = AS["score"];
        Labelrongyu.text = AS["pvpPoint"];

        SpriteTeams[0].enabled = false;
        SpriteTeams[1].enabled = false;

        // TeamID indexes SpriteTeams directly, so it must be a valid index, and the teamLabel
        // check below can light the other marker as well.
        SpriteTeams[TeamID].enabled = true;

        if(AS["teamLabel"]=="Red")
            SpriteTeams[0].enabled = true;
        else if(AS["teamLabel"]=="Blue")
            SpriteTeams[1].enabled = true;

        string tmppro = AS["pro"];
        // Any pro value besides "1", "2" or "3" leaves the current icon unchanged.
        if (tmppro == "1")
            Spriteicon.spriteName = "head-zhanshi";
        else if (tmppro == "2")
            Spriteicon.spriteName = "head-youxia";
        else if (tmppro == "3")
            Spriteicon.spriteName = "head-fashi";
    }

    public virtual void SetOneKill() {
        try {
            useInt = UnityScript.Lang.UnityBuiltins.parseInt(Labeljisha.text);
        }catch(Exception) {
            useInt = 0;
        }
        Labeljisha.text = (useInt + 1).ToString();
    }

    public virtual void SetBeKill() {
        try {
            useInt = UnityScript.Lang.UnityBuiltins.parseInt(Labelsiwang.text);
        } catch (Exception) {
            useInt = 0;
        }
        Labelsiwang.text = (useInt + 1).ToString();
    }

    /// <summary>
    /// A negative fen lowers the score, for example 10 with fen -3 gives 7.
    /// </summary>
    public virtual void SetJiqiao(int fen) {
        try {
            useInt = UnityScript.Lang.UnityBuiltins.parseInt(Labeljiqiao.text);
        }
        catch (Exception) {
            useInt = 0;
        }
        Labeljiqiao.text = (useInt + fen).ToString();
    }

    public virtual void SetRongyu(int fen) {
        try {
            useInt = UnityScript.Lang.UnityBuiltins.parseInt(Labelrongyu.text);
        }
        catch (Exception) {
            useInt = 0;
        }
        Labelrongyu.text = (useInt + fen).ToString();
    }

    public virtual void Main() {}
}
