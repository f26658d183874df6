// Replacement for NGUI's Localization and UILocalize: a key looks up the current language's dictionary (a "key = value" text asset named after the language); a key with no entry comes back as itself.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
    static Localization s_Inst;
    public static Localization instance
    {
        get { if (s_Inst == null) s_Inst = (Localization)FindObjectOfType(typeof(Localization)); return s_Inst; }
    }

    string mLanguage;
    readonly Dictionary<string, string> mDict = new Dictionary<string, string>();

    // As NGUI's, it starts in the language kept in PlayerPrefs "Language".
    void Awake() { if (s_Inst == null) s_Inst = this; currentLanguage = PlayerPrefs.GetString("Language", ""); }
    void OnDestroy() { if (s_Inst == this) s_Inst = null; }

    // Setting it loads that language's text asset (Resources), keeps it in PlayerPrefs "Language" (none: the key goes) and relocalizes every UILocalize.
    public string currentLanguage
    {
        get => mLanguage;
        set
        {
            if (mLanguage == value) return;
            mLanguage = value;
            if (string.IsNullOrEmpty(value)) PlayerPrefs.DeleteKey("Language"); else PlayerPrefs.SetString("Language", value);
            mDict.Clear();
            TextAsset asset = string.IsNullOrEmpty(value) ? null : Resources.Load(value, typeof(TextAsset)) as TextAsset;
            if (asset != null) Load(asset.text);
            foreach (UILocalize loc in FindObjectsOfType(typeof(UILocalize))) loc.Localize();
        }
    }

    void Load(string text)
    {
        foreach (string raw in (text ?? "").Split('\n'))
        {
            string line = raw.Trim();
            int eq = line.IndexOf('=');
            if (eq <= 0 || line.StartsWith("//")) continue;
            mDict[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
        }
    }

    public string Get(string key)
    {
        if (key == null) return null;
        return mDict.TryGetValue(key, out string v) ? v : key;
    }
}

// Sets its label's text from its key (or from its Keys joined, when the game fills them) on Start, when the language changes and when the Keys change.
public class UILocalize : MonoBehaviour
{
    public string key;
    public List<string> Keys = new List<string>();
    string mShown;
    bool mStarted;

    void Start() { mStarted = true; Localize(); }
    void OnEnable() { if (mStarted) Localize(); }
    void Update() { if (Keys.Count > 0 && string.Join("\n", Keys) != mShown) Localize(); }

    public void Localize()
    {
        UILabel label = GetComponent<UILabel>();
        if (label == null) return;
        Localization loc = Localization.instance;
        if (Keys.Count > 0)
        {
            mShown = string.Join("\n", Keys);
            string text = "";
            foreach (string k in Keys) text += loc != null ? loc.Get(k) : k;
            label.text = text;
            return;
        }
        if (string.IsNullOrEmpty(key)) key = label.text; // NGUI uses the label's own text as the key when none is set
        label.text = loc != null ? loc.Get(key) : key;
    }
}
