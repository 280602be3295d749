// Stand-in for NGUI 3's Localization (key lookup in Resources/Localization.txt) and UILocalize.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Looks keys up in Resources/Localization.txt (lines "key = value").</summary>
public static class Localization
{
    static string mRoot;
    static Dictionary<string, string> mDictionary;

    /// <summary>The value for key, or key itself when there is no such entry (or no Localization.txt).</summary>
    public static string Get(string key)
    {
        if (key == null) return null;
        string val;
        return Dictionary.TryGetValue(key, out val) ? val : key;
    }

    /// <summary>Read once per resources folder; "//" starts a comment line and "\n" stands for a newline.</summary>
    static Dictionary<string, string> Dictionary
    {
        get
        {
            if (mDictionary != null && mRoot == Engine.ResourcesRoot) return mDictionary;
            mRoot = Engine.ResourcesRoot;
            mDictionary = new Dictionary<string, string>();
            TextAsset asset = Resources.Load("Localization", typeof(TextAsset)) as TextAsset;
            if (asset == null) return mDictionary;
            foreach (string line in asset.text.Split('\n'))
            {
                if (line.StartsWith("//")) continue;
                string[] split = line.Split(new char[] { '=' }, 2);
                if (split.Length == 2) mDictionary[split[0].Trim()] = split[1].Trim().Replace("\\n", "\n");
            }
            return mDictionary;
        }
    }
}

/// <summary>Sets its label's text (or sprite's name) to Localization.Get(key) when it starts and when re-enabled.</summary>
public class UILocalize : MonoBehaviour
{
    public string key;
    bool mStarted;

    void OnEnable() { if (mStarted) OnLocalize(); }

    void Start()
    {
        mStarted = true;
        OnLocalize();
    }

    void OnLocalize()
    {
        UILabel lbl = GetComponent<UILabel>();
        if (string.IsNullOrEmpty(key) && lbl != null) key = lbl.text;
        if (string.IsNullOrEmpty(key)) return;
        string val = Localization.Get(key);
        UISprite sp = GetComponent<UISprite>();
        if (lbl != null) lbl.text = val;
        else if (sp != null) sp.spriteName = val;
    }
}
