// Replacement for NGUI's controls and input state: UIButtonMessage, UIToggle, UISlider, UIGrid, UICenterOnChild, UIPopupList, UIAnchor, UICamera, UICursor.
using System;
using System.Collections.Generic;
using UnityEngine;

// Sends functionName to its target (or its own object) when the chosen event reaches the button: this is how a click reaches the game.
public class UIButtonMessage : MonoBehaviour
{
    public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }

    public GameObject target;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;
    public bool includeChildren;

    void OnHover(bool isOver)
    {
        if (enabled && trigger == (isOver ? Trigger.OnMouseOver : Trigger.OnMouseOut)) Send();
    }
    void OnPress(bool isPressed)
    {
        if (enabled && trigger == (isPressed ? Trigger.OnPress : Trigger.OnRelease)) Send();
    }
    void OnSelect(bool isSelected) { OnHover(isSelected); }
    void OnClick() { if (enabled && trigger == Trigger.OnClick) Send(); }
    void OnDoubleClick() { if (enabled && trigger == Trigger.OnDoubleClick) Send(); }

    void Send()
    {
        if (string.IsNullOrEmpty(functionName)) return;
        GameObject to = target != null ? target : gameObject;
        if (!includeChildren) { to.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver); return; }
        foreach (Transform t in to.GetComponentsInChildren<Transform>(true))
            t.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

// A check box; toggles sharing a non-zero group keep exactly one checked (none allowed only with optionCanBeNone).
public class UIToggle : MonoBehaviour
{
    static readonly List<UIToggle> s_List = new List<UIToggle>();
    public static UIToggle current;

    public int group;
    public bool optionCanBeNone;
    public GameObject eventReceiver;
    public string functionName = "OnActivate";
    [SerializeField] bool mValue;

    public bool value { get => mValue; set => Set(value); }
    public bool isChecked { get => mValue; set => Set(value); }

    void OnEnable() { if (!s_List.Contains(this)) s_List.Add(this); }
    void OnDisable() { s_List.Remove(this); }
    void OnClick() { if (enabled) value = !value; }

    void Set(bool state)
    {
        if (mValue == state) return;
        if (!state && group != 0 && !optionCanBeNone) return; // the last checked option of a group stays checked
        Change(state);
    }
    void Change(bool state)
    {
        mValue = state;
        if (state && group != 0)
            foreach (UIToggle t in s_List.ToArray())
                if (t != this && t.group == group && t.mValue) t.Change(false);
        UIToggle prev = current;
        current = this;
        if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
            eventReceiver.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
        current = prev;
    }
}

// A 0..1 slider: the foreground shows the value (fill amount of a filled sprite, else its x scale), and changes are sent to eventReceiver.
public class UISlider : MonoBehaviour
{
    public static UISlider current;
    public Transform foreground;
    public GameObject eventReceiver;
    public string functionName = "OnSliderChange";
    [SerializeField] float mValue = 1f;
    Vector3 mFullScale = Vector3.zero;

    public float sliderValue
    {
        get => mValue;
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == mValue) return;
            mValue = v;
            Show();
            UISlider prev = current;
            current = this;
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
                eventReceiver.SendMessage(functionName, v, SendMessageOptions.DontRequireReceiver);
            current = prev;
        }
    }

    void Show()
    {
        if (foreground == null) return;
        UIFilledSprite fill = foreground.GetComponent<UIFilledSprite>();
        if (fill != null) { fill.fillAmount = mValue; return; }
        if (mFullScale == Vector3.zero) mFullScale = foreground.localScale;
        foreground.localScale = new Vector3(mFullScale.x * mValue, mFullScale.y, mFullScale.z);
    }
}

// Lays out its children in cells (hidden ones skipped, sorted by name when asked); repositionNow does it on the next Update.
public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }
    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f, cellHeight = 200f;
    public bool sorted, hideInactive = true, repositionNow;

    void Start() { Reposition(); }
    void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }

    public void Reposition()
    {
        List<Transform> list = new List<Transform>();
        foreach (Transform t in transform)
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        int x = 0, y = 0;
        foreach (Transform t in list)
        {
            float z = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, z)
                : new Vector3(cellWidth * y, -cellHeight * x, z);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
    }
}

public class UICenterOnChild : MonoBehaviour { }

public class UIPopupList : MonoBehaviour { }

public class UIAnchor : MonoBehaviour
{
    public Camera uiCamera;
}

// The shared input state of NGUI's event system.
public class UICamera : MonoBehaviour
{
    public enum ClickNotification { None, Always, BasedOnDelta }
    public class MouseOrTouch
    {
        public ClickNotification clickNotification = ClickNotification.Always;
    }
    // The touch being processed; here the one mouse.
    public static MouseOrTouch currentTouch = new MouseOrTouch();
}

// The sprite that follows the pointer while an item is dragged: Set shows an atlas sprite on it, Clear restores the original.
public class UICursor : MonoBehaviour
{
    static UICursor s_Inst;
    UISprite mSprite;
    UIAtlas mAtlas;
    string mName;

    void Awake()
    {
        s_Inst = this;
        mSprite = GetComponent<UISprite>();
        if (mSprite != null) { mAtlas = mSprite.atlas; mName = mSprite.spriteName; }
    }
    void OnDestroy() { if (s_Inst == this) s_Inst = null; }

    public static void Set(UIAtlas atlas, string sprite)
    {
        if (s_Inst == null || s_Inst.mSprite == null) return;
        s_Inst.mSprite.atlas = atlas;
        s_Inst.mSprite.spriteName = sprite;
    }
    public static void Clear()
    {
        if (s_Inst == null || s_Inst.mSprite == null) return;
        s_Inst.mSprite.atlas = s_Inst.mAtlas;
        s_Inst.mSprite.spriteName = s_Inst.mName;
    }
}
