/*
 * Static helpers for creating and finding components, walking transform hierarchies, formatting
 * and parsing numbers, loading icon textures, setting the alpha or brightness of UI widgets and
 * turning icon wildcards into rich text. The only shared state is iconCache, which GetIconTexture
 * fills for small icons and ClearIconCache empties.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Text.RegularExpressions;
using System;

public static class Util
{
    /// <summary>
    /// Each *_WILDCARD token is swapped for its matching *_RICHTEXT image tag by TranslateWildcard.
    /// </summary>
    public static readonly string STAR_ICON_RICHTEXT = "<img atlasName=\"CommonAtlas\" atlasPath=\"AssetFiles/Gui/CommonAtlas\" spriteName=\"GOD_tzcg_tubiao_xingxing_1\"></img>";
    public static readonly string STAR_ICON_WILDCARD = "[star]";

    public static readonly string DIAMOND_ICON_RICHTEXT = "<img atlasName=\"CommonAtlas\" atlasPath=\"AssetFiles/Gui/CommonAtlas\" spriteName=\"GOD_sc_tubiao_5_1\"></img>";
    public static readonly string DIAMOND_ICON_WILDCARD = "[diamond]";

    public static readonly string MONEY_ICON_RICHTEXT = "<img atlasName=\"CommonAtlas\" atlasPath=\"AssetFiles/Gui/CommonAtlas\" spriteName=\"GOD_sc_tubiao_8\"></img>";
    public static readonly string MONEY_ICON_WILDCARD = "[money]";

    public static readonly string GOLD_ICON_RICHTEXT = "<img atlasName=\"CommonAtlas\" atlasPath=\"AssetFiles/Gui/CommonAtlas\" spriteName=\"GOD_yxqh_tubiao_2\"></img>";
    public static readonly string GOLD_ICON_WILDCARD = "[gold]";

    public static readonly string WIND_ICON_RICHTEXT = "<img atlasName=\"CommonAtlas\" atlasPath=\"AssetFiles/Gui/BattleAtlas\" spriteName=\"GOD_yxbb_tubiao_feng\"></img>";
    public static readonly string WIND_ICON_WILDCARD = "[wind]";

    public static readonly string FIRE_ICON_RICHTEXT = "<img atlasName=\"CommonAtlas\" atlasPath=\"AssetFiles/Gui/BattleAtlas\" spriteName=\"GOD_yxbb_tubiao_huo\"></img>";
    public static readonly string FIRE_ICON_WILDCARD = "[fire]";

    public static readonly string WATER_ICON_RICHTEXT = "<img atlasName=\"CommonAtlas\" atlasPath=\"AssetFiles/Gui/BattleAtlas\" spriteName=\"GOD_yxbb_tubiao_shui\"></img>";
    public static readonly string WATER_ICON_WILDCARD = "[water]";

    public static readonly string SOIL_ICON_RICHTEXT = "<img atlasName=\"CommonAtlas\" atlasPath=\"AssetFiles/Gui/BattleAtlas\" spriteName=\"GOD_yxbb_tubiao_tu\"></img>";
    public static readonly string SOIL_ICON_WILDCARD = "[soil]";

    /// <summary>
    /// The key is the full load path, including the small-size suffix.
    /// </summary>
    private static Dictionary<string, Texture> iconCache = new Dictionary<string, Texture>();

	public static T CreateInstance<T>( string resId = null ) where T:Component
	{
		GameObject obj;
		// With no resource id an empty GameObject is created; otherwise the prefab is loaded and
		// instantiated, and a null result returns null.
		if( resId == null ) {
            obj = new GameObject();
		} else {
            UnityEngine.Object prefab = Assets.Load(resId);
            obj = (GameObject.Instantiate(prefab)) as GameObject;
		}

        if (obj == null) return null;
        return TryAddComponent<T>( obj );
	}

	public static void DestroyInstance( Component m )
	{
		if( m != null && m.gameObject != null ) {
			GameObject.Destroy( m.gameObject );
		}
	}

	public static T TryAddComponent<T>( GameObject gameObject ) where T:Component
	{
        T com = gameObject.GetComponent<T>();
        // An existing component is reused, so calling this repeatedly never adds duplicates.
        return (com != null) ? com : gameObject.AddComponent<T>();
	}

	public static T CreateUIComponent<T>( string assetId, Transform parent ) where T:Component
	{
		Transform trans = ObjectUtil.Find( assetId, parent );
        // Returns null when no child matches assetId.
        return ( trans ) ? TryAddComponent<T>(trans.gameObject) : null;
	}
    
    public static Transform FindChildByName( Transform trans, string name )
    {
        // Depth-first, with the node itself checked first; the first match in that order wins.
        if( trans.name == name )return trans;
        foreach( Transform child in trans ) {
            Transform t = FindChildByName( child, name );
            if( t != null )return t;
        }

        return null;
    }
    
    public static void FindAllChild( Transform trans, ref List<Transform> found )
    {
        // Appends every descendant, depth first, but not trans itself; found must already exist.
        foreach( Transform it in trans ) {
            found.Add( it );
            FindAllChild( it, ref found );
        }
    }

    public static void AddChild( Transform parent, Transform child )
    {
        Vector3		tmpLocalPos   = child.localPosition;
        Vector3		tmpLocalScale = child.localScale;
        Quaternion  tmpLocalRot	  = child.localRotation;

        // Setting parent keeps the world pose, so the saved local values are written back to keep
        // the child's local pose under the new parent.
        child.parent          = parent;
        
        child.localPosition	  = tmpLocalPos;
        child.localScale      = tmpLocalScale;
        child.localRotation	  = tmpLocalRot;
    }

    public static void RemoveAllChild( Transform parent )
    {
    	foreach( Transform it in parent ) {
            // Destroy is deferred to the end of the frame, so the children are still present, and
            // still counted, until then.
            GameObject.Destroy( it.gameObject );
    	}
    }
    
    public static string ConvertIntToStringWithComma(int inputValue, int commaDistance)
    {
        int tempValue = 0;
        int counter = 0;
        string strResult = string.Empty;
        bool negative = false;

        if (inputValue < 0)
        {
            negative = true;
            inputValue = -1 * inputValue;
        }

        // Digits are taken from the right; a comma goes in after every commaDistance digits only
        // if more digits follow, so 123456 with distance 3 gives "123,456". The do-while makes 0
        // give "0", and a commaDistance of 0 or less adds no commas.
        do {
            tempValue = inputValue % 10;
            inputValue /= 10;
            strResult = tempValue.ToString() + strResult;
            counter++;
            if (counter == commaDistance && inputValue != 0)
            {
                strResult = "," + strResult;
                counter = 0;
            }

        } while (inputValue != 0);
        
        if (negative)
            strResult = "-" + strResult;

        return strResult;
    }

    public static Texture GetIconTexture(string icon, bool small = false)
    {
        if (string.IsNullOrEmpty(icon)) return null;

        // For example, icon "abc" with small set loads "AssetFiles/Image/abc_64".
        string path = ("AssetFiles/Image/" + icon) + (small ? "_64" : string.Empty);

        Texture result;
        if (iconCache.TryGetValue(path, out result))
        {
            return result;
        }

        result = Assets.Load(path) as Texture;

        // Only small icons are cached, including a null result from a failed load; full-size icons
        // are loaded on every call.
        if (small)
        {
            iconCache.Add(path, result);
        }

        return result;
    }

    public static void ClearIconCache()
    {
        iconCache.Clear();
        // The cache references are dropped first so that unloading can free textures that nothing
        // else holds.
        Resources.UnloadUnusedAssets();
    }

    public static void UITweenAlphaAll(GameObject go, float duration, float alpha)
    {
        UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
        foreach (var w in widgets)
        {
            // A duration of 0 sets the alpha at once; otherwise each widget gets its own tween.
            if (duration == 0)
                w.alpha = alpha;
            else
                TweenAlpha.Begin(w.gameObject, duration, alpha);
        }
    }

    public static void UISetLightAll(GameObject go, float alpha)
    {
        UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
        foreach (var w in widgets)
        {
            // RGB are all set to the given value while the widget's alpha is kept, so 0.5 draws
            // the widget at half brightness.
            w.color = new Color(alpha, alpha, alpha, w.color.a);
        }
    }

    public static T GetComponentParent<T>(Transform trans) where T : Component
    {
        // Checks the transform itself first, then each parent up to the root, and returns null if
        // none has T.
        T com = trans.GetComponent<T>();
        if (com != null)
        {
            return com;
        }
        else
        {
            trans = trans.parent;
            if (trans != null)
                return GetComponentParent<T>(trans);
            else
                return null;
        }
    }

    /// <summary>
    /// Matches bracketed runs of hex digits such as "[ff8800]"; the '|' inside the class is
    /// literal, so "[a|b]" also matches.
    /// </summary>
    public static Regex regex = new Regex(@"\[([0-9|a-f|A-F]+)\]");
    public static string TranslateWildcard(string str)
    {
        // Plain substring replacement: every occurrence of each token is replaced, and a null str
        // throws.
        string temp = str.Replace(STAR_ICON_WILDCARD, STAR_ICON_RICHTEXT);
        temp = temp.Replace(DIAMOND_ICON_WILDCARD, DIAMOND_ICON_RICHTEXT);
        temp = temp.Replace(MONEY_ICON_WILDCARD, MONEY_ICON_RICHTEXT);
        temp = temp.Replace(WIND_ICON_WILDCARD, WIND_ICON_RICHTEXT);
        temp = temp.Replace(FIRE_ICON_WILDCARD, FIRE_ICON_RICHTEXT);
        temp = temp.Replace(WATER_ICON_WILDCARD, WATER_ICON_RICHTEXT);
        temp = temp.Replace(SOIL_ICON_WILDCARD, SOIL_ICON_RICHTEXT);
        temp = temp.Replace(GOLD_ICON_WILDCARD, GOLD_ICON_RICHTEXT);

        return temp;
    }

    public static bool IsNaN(Vector3 v)
    {
        return float.IsNaN(v.x) || float.IsNaN(v.y) || float.IsNaN(v.z);
    }

    public static int[] ConvertToIntArray(string input, char tag)
    {
        // Null or empty input returns null; "1,2,3" split on ',' gives {1, 2, 3}, and an empty or
        // non-numeric piece such as in "1,,2" makes int.Parse throw.
        if (string.IsNullOrEmpty(input))
        {
            return null;
        }

        var strArr = input.Split(tag);

        var intArr = new int[strArr.Length];

        for (int i = 0; i < strArr.Length; i++)
        {
            intArr[i] = int.Parse(strArr[i]);
        }

        return intArr;
    }

    public static string ColorToHexString(Color32 color)
    {
        // Only RGB are written, as two uppercase hex digits each, and alpha is dropped: (255, 128,
        // 0) gives "FF8000".
        string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");

        return hex;
    }
}
