using System;
using UnityEngine;
using yuan.YuanPhoton;

/// <summary>
/// The beginners' guide overlay ("Anchor - BeginnersGuide", made by MainTaskWork): it points at
/// one control with a hint, and a click on the hint passes the click on to that control.
/// </summary>
[Serializable]
public class BeginnersGuide : MonoBehaviour
{
    [NonSerialized]
    public static BeginnersGuide beginnersGuide;
    public UISprite spriteBack;
    public UILabel labelInfo;
    public InstructionsBoxStyle boxStyle;
    public GameObject target;
    public string functionName = string.Empty;
    public GameScheduleType schedule;
    // The name of the guide step, as the analytics report it.
    public string tdString = string.Empty;

    public virtual void Awake()
    {
        beginnersGuide = this;
    }

    public virtual void OnDestroy()
    {
        if (beginnersGuide == this) beginnersGuide = null;
    }

    public virtual void SetSpriteAlpha(float alpha)
    {
        if (spriteBack) { Color c = spriteBack.color; c.a = alpha; spriteBack.color = c; }
    }

    public virtual void SetTDString(string str)
    {
        tdString = str;
    }

    /// <summary>Moves the hint onto pos, shows text and remembers which control the click goes to.</summary>
    public virtual void SwitchInstructionsBoxStyle(InstructionsBoxStyle style, Transform pos, string text, GameObject target, string functionName, GameScheduleType schedule)
    {
        boxStyle = style;
        this.target = target;
        this.functionName = functionName;
        this.schedule = schedule;
        if (labelInfo) labelInfo.text = text;
        if (pos) transform.position = pos.position;
        gameObject.SetActive(true);
    }

    /// <summary>A click on the hint is the click on the control it points at.</summary>
    public virtual void OnClick()
    {
        gameObject.SetActive(false);
        if (target && !string.IsNullOrEmpty(functionName))
            target.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
    }
}
