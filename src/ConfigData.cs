/*
 * Keeps the player's sound, auto-battle, effect and graphics settings and copies them to and from
 * PlayerPrefs. loadConfigInfo reads each key with the field's current value as fallback, and
 * saveConfigInfo writes each one back; booleans travel as 1 or 0, and all values are stored as
 * strings.
 */
using UnityEngine;

/// <summary>
/// The player's local settings (Profile.localConfig), kept in PlayerPrefs under their own names.
/// GRAPHICS_QUALITY is a QualityLevel value.
/// </summary>
public class ConfigData
{
    public bool OPEN_MUSIC = true;
    public bool OPEN_SOUND = true;
    public bool AUTO_SKILL = false;
    public bool AUTO_BATTLE = false;
    public bool HERO_EFFECT = true;
    public bool ELETRIC_STORE = false;
    public int GRAPHICS_QUALITY = 1;

    /// <summary>
    /// Settings never saved keep their current values.
    /// </summary>
    public void loadConfigInfo()
    {
        // Any stored value other than 0 reads as true, so "2" also gives true.
        OPEN_MUSIC = Load("OPEN_MUSIC", OPEN_MUSIC ? 1 : 0) != 0;
        OPEN_SOUND = Load("OPEN_SOUND", OPEN_SOUND ? 1 : 0) != 0;
        AUTO_SKILL = Load("AUTO_SKILL", AUTO_SKILL ? 1 : 0) != 0;
        AUTO_BATTLE = Load("AUTO_BATTLE", AUTO_BATTLE ? 1 : 0) != 0;
        HERO_EFFECT = Load("HERO_EFFECT", HERO_EFFECT ? 1 : 0) != 0;
        ELETRIC_STORE = Load("ELETRIC_STORE", ELETRIC_STORE ? 1 : 0) != 0;
        GRAPHICS_QUALITY = Load("GRAPHICS_QUALITY", GRAPHICS_QUALITY);
    }

    public void saveConfigInfo()
    {
        Save("OPEN_MUSIC", OPEN_MUSIC ? 1 : 0);
        Save("OPEN_SOUND", OPEN_SOUND ? 1 : 0);
        Save("AUTO_SKILL", AUTO_SKILL ? 1 : 0);
        Save("AUTO_BATTLE", AUTO_BATTLE ? 1 : 0);
        Save("HERO_EFFECT", HERO_EFFECT ? 1 : 0);
        Save("ELETRIC_STORE", ELETRIC_STORE ? 1 : 0);
        Save("GRAPHICS_QUALITY", GRAPHICS_QUALITY);
    }

    private static int Load(string key, int defaultValue)
    {
        // A missing key yields the default's text, which parses back to the default; stored text
        // that is not an integer makes int.Parse throw.
        return int.Parse(PlayerPrefs.GetString(key, defaultValue.ToString()));
    }

    private static void Save(string key, int value)
    {
        PlayerPrefs.SetString(key, value.ToString());
    }
}
