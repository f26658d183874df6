// Replacement for NGUI's widgets and their assets: UIRect, UIWidget, UILabel, UISprite (sliced, filled), UIPanel, UIAtlas, UIFont/BMFont, and the NGUITools helpers the game calls. They hold their state; nothing is drawn.
using System;
using UnityEngine;

public class UIRect : MonoBehaviour
{
    // The nearest UIRect on the objects above this one.
    public UIRect parent
    {
        get
        {
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                UIRect r = t.GetComponent<UIRect>();
                if (r) return r;
            }
            return null;
        }
    }
}

public class UIWidget : UIRect
{
    public Color color = Color.white;
    public int width = 100, height = 100;

    // Snaps the widget to whole pixels: position rounded, scale rounded to whole units (at least 1).
    public virtual void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition, s = transform.localScale;
        transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), p.z);
        transform.localScale = new Vector3(Snap(s.x), Snap(s.y), 1f);
    }
    static float Snap(float v) => Mathf.Sign(v) * Mathf.Max(1f, Mathf.Round(Mathf.Abs(v)));
}

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";
    // NGUI keeps an empty string rather than null.
    public string text { get => mText; set => mText = value ?? ""; }
}

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;
    [SerializeField] float mFillAmount = 1f;
    public float fillAmount { get => mFillAmount; set => mFillAmount = Mathf.Clamp01(value); }
}

public class UISlicedSprite : UISprite { }

public class UIFilledSprite : UISprite { }

public class UIPanel : UIRect
{
    public Vector2 clipOffset;
    public bool widgetsAreStatic;
}

public class UIAtlas : MonoBehaviour { }

[Serializable]
public class BMFont { }

public class UIFont : MonoBehaviour
{
    public Material material;
    public BMFont bmFont = new BMFont();
}

public static class NGUITools
{
    // Plays a one-shot sound through an AudioSource on the main camera (the listener), as NGUI does.
    public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
    {
        if (clip == null || volume <= 0.01f) return null;
        Camera cam = Camera.main;
        if (cam == null) cam = (Camera)UnityEngine.Object.FindObjectOfType(typeof(Camera));
        if (cam == null) return null;
        AudioSource source = cam.GetComponent<AudioSource>();
        if (source == null) source = cam.gameObject.AddComponent<AudioSource>();
        source.pitch = pitch;
        source.PlayOneShot(clip, volume);
        return source;
    }

    // "Root/Child/Object": the object's path from the top of its hierarchy.
    public static string GetHierarchy(GameObject obj)
    {
        if (obj == null) return "";
        string path = obj.name;
        for (Transform t = obj.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        return path;
    }
}
