using UnityEngine;

/// <summary>
/// Team effects of the formation shown in FightPrepareUI: for heroes, equipment and skills the
/// effect reached now (UserFormationData.GetTeamBuffer, slots 0, 1 and 2) and the next one
/// (TeamBuffInfoData.GetNextLevel, or the lowest one while none is reached) with its condition.
/// </summary>
public class TeamEffectUI : BaseTeamEffectUI, IModal
{
	protected override void Initialite()
	{
		base.Initialite();
		var buffRes = FightPrepareUI.instance.curFormation.GetTeamBuffer();
		int[] types = new int[] { TeamBuffInfoDataBase.TYPE_HERO, TeamBuffInfoDataBase.TYPE_EQUIP, TeamBuffInfoDataBase.TYPE_SKILL };
		UILabel[] effects = new UILabel[] { herosEffect1, equipsEffect1, skillsEffect1 };
		UILabel[] effects2 = new UILabel[] { herosEffect2, equipsEffect2, null };
		Transform[] conditions = new Transform[] { herosConditions, equipsConditions, skillsConditions };
		UILabel[] conditions1 = new UILabel[] { herosEffectCondition1, equipsEffectCondition1, skillsEffectCondition1 };
		UILabel[] conditions2 = new UILabel[] { herosEffectCondition2, equipsEffectCondition2, skillsEffectCondition2 };
		UILabel[] nextEffects = new UILabel[] { nextHerosEffect1, nextEquipsEffect1, nextSkillsEffect1 };
		UILabel[] nextEffects2 = new UILabel[] { nextHerosEffect2, nextEquipsEffect2, null };
		Transform[] nextConditions = new Transform[] { nextHeroConditions, nextEquipConditions, nextSkillConditions };
		UILabel[] nextConditions1 = new UILabel[] { nextHerosEffectCondition1, nextEquipsEffectCondition1, nextSkillsEffectCondition1 };
		UILabel[] nextConditions2 = new UILabel[] { nextHerosEffectCondition2, nextEquipsEffectCondition2, nextSkillsEffectCondition2 };
		for (int i = 0; i < types.Length; i++)
		{
			TeamBuffInfoData cur = buffRes[i];
			TeamBuffInfoData next = cur != null ? cur.GetNextLevel() : TeamBuffInfoData.GetBottomBuffer(types[i]);
			SetEffect(cur, effects[i], effects2[i], conditions[i], conditions1[i], conditions2[i]);
			SetEffect(next, nextEffects[i], nextEffects2[i], nextConditions[i], nextConditions1[i], nextConditions2[i]);
		}
	}

	/// <summary>
	/// Shows "---" and hides the condition when there is no effect, as FightPrepareUI does. The
	/// effect's lines go on the first label and its condition (desc) on the first condition label;
	/// the second labels stay empty.
	/// </summary>
	private void SetEffect(TeamBuffInfoData buff, UILabel effect, UILabel effect2, Transform condition, UILabel condition1, UILabel condition2)
	{
		effect.text = buff != null ? buff.GetInfo().ToString("\n") : "---";
		if (effect2 != null)
		{
			effect2.text = string.Empty;
		}
		condition.gameObject.SetActive(buff != null);
		condition1.text = buff != null ? buff.GetDesc() : string.Empty;
		condition2.text = string.Empty;
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (gameObj == btnConfirm.gameObject)
		{
			UIManager.Close(this);
		}
	}
}
