/*
 * Create builds a label and an Icon child that carries the skill's icon texture. The banner
 * removes itself when Halt is called, or when Update finds the hero null, dead, or no longer on
 * the skill captured at creation.
 */
using UnityEngine;

/// <summary>
/// The banner of an active or musou skill: its icon and name, shown while the caster's skill runs.
/// </summary>
public class HudSkill2 : MonoBehaviour
{
    public FightHero hero;
    public FightSkillData data;
    public int camp;
    public UILabel label;
    public UITexture icon;
    private FightSkill mSkill;

    public static HudSkill2 Create(FightHero hero, FightSkillData data, int camp)
    {
        GameObject go = new GameObject("HudSkill2");
        // Without BattleUI's skillText, the banner stays at the scene root.
        if (BattleUI.Instance != null && BattleUI.Instance.skillText != null)
            go.transform.parent = BattleUI.Instance.skillText.transform;
        HudSkill2 hud = go.AddComponent<HudSkill2>();
        hud.hero = hero;
        hud.data = data;
        hud.camp = camp;
        // Update compares curSkill against this, so any new skill, or none, ends the banner.
        hud.mSkill = hero.curSkill;
        hud.label = go.AddComponent<UILabel>();
        hud.label.text = data.name;
        GameObject iconGo = new GameObject("Icon");
        iconGo.transform.parent = go.transform;
        hud.icon = iconGo.AddComponent<UITexture>();
        hud.icon.mainTexture = Util.GetIconTexture(data.GetIcon());
        return hud;
    }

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
