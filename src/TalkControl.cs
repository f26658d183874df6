using System;
using UnityEngine;

/// <summary>
/// The story talk panel. Each LevelID is one conversation, a list of localisation keys; step is
/// the line shown. A click moves on; after the last line the panel closes and the callback named
/// in ShowTalkAsStep is sent to the object that started the talk.
/// </summary>
[Serializable]
public class TalkControl : MonoBehaviour
{
    [Serializable]
    public class TalkLevel
    {
        public string[] lines = new string[0];
    }

    public TalkLevel[] levels = new TalkLevel[0];
    public int LevelID;
    public int step;
    public GameObject panel;
    public UILabel labelTalk;
    public UISprite spriteIcon;
    // The player's portrait, one sprite per profession (ProID 1 to 3 at index 0 to 2).
    public string[] proIcons = new string[0];
    private GameObject callbackTarget;
    private string callback;

    public virtual void ShowTalkAsStep(GameObject target, string callbackName)
    {
        callbackTarget = target;
        callback = callbackName;
        SetActivePanel();
        ShowLine();
    }

    public virtual void SetActivePanel()
    {
        if (panel) panel.SetActive(true);
    }

    public virtual void changeIconAsProID(string proID)
    {
        int i;
        if (spriteIcon && int.TryParse(proID, out i) && i >= 1 && i <= proIcons.Length)
            spriteIcon.spriteName = proIcons[i - 1];
    }

    private string[] Lines()
    {
        return LevelID >= 0 && LevelID < levels.Length && levels[LevelID] != null ? levels[LevelID].lines : new string[0];
    }

    private void ShowLine()
    {
        string[] lines = Lines();
        if (step >= lines.Length)
        {
            EndTalk();
            return;
        }
        if (labelTalk) labelTalk.text = AllManage.AllMge ? AllManage.AllMge.Loc.Get(lines[step]) : lines[step];
    }

    /// <summary>The click on the panel: the next line, or the end of the talk.</summary>
    public virtual void OnClick()
    {
        step++;
        ShowLine();
    }

    private void EndTalk()
    {
        if (panel) panel.SetActive(false);
        GameObject target = callbackTarget;
        callbackTarget = null;
        if (target && !string.IsNullOrEmpty(callback))
            target.SendMessage(callback, SendMessageOptions.DontRequireReceiver);
    }
}
