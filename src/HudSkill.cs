using UnityEngine;

/// <summary>
/// A skill's name floating over its caster while the skill runs (normal-type and boss skills).
/// type and camp come from the caller (the side chooses the text colour in the art).
/// </summary>
public class HudSkill : MonoBehaviour
{
    public FightHero hero;
    public UILabel label;
    public int type;
    public int camp;
    private FightSkill mSkill;

    public static HudSkill Create(FightHero hero, string name, int type, int camp)
    {
        GameObject go = new GameObject("HudSkill");
        if (BattleUI.Instance != null && BattleUI.Instance.skillText != null)
            go.transform.parent = BattleUI.Instance.skillText.transform;
        HudSkill hud = go.AddComponent<HudSkill>();
        hud.hero = hero;
        hud.type = type;
        hud.camp = camp;
        hud.mSkill = hero.curSkill;
        hud.label = go.AddComponent<UILabel>();
        hud.label.text = name;
        return hud;
    }

    /// <summary>
    /// The skill was broken off: the name goes at once.
    /// </summary>
    public void Halt()
    {
        Destroy(gameObject);
    }

    void Update()
    {
        if (hero == null || hero.isDie || hero.curSkill != mSkill)
            Destroy(gameObject);
    }
}
