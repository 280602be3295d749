using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Opened by FightPrepareUI before an arena, blood or friendly battle: each hero of the formation
/// (three rows, BuffHeroRender) picks one of the three extra buffs (BuffRender, data 1 to 3),
/// stored on the hero as extraBuff. Btn1 starts the battle of buffTarget, Btn2 closes.
/// </summary>
public class BuffUI : BaseBuffUI, IModal
{
    /// <summary>
    /// The battle mode the buffs are for; set before opening.
    /// </summary>
    public static BattleMode buffTarget;

    protected override void Initialite()
    {
        base.Initialite();
        List<UserHeroData> heros = Profile.Instance.GetCurFormation(buffTarget).GetHeros(true);
        UIGroup[] buffGroups = new UIGroup[] { buffs, buffs1, buffs2 };
        for (int i = 0; i < buffGroups.Length; i++)
        {
            buffGroups[i].setData(new int[] { 1, 2, 3 });
            // An empty slot has no hero to pick a buff for.
            playerList.items[i].SetActive(heros[i] != null);
        }
        playerList.setData(heros);
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj == btn1.gameObject)
        {
            UIManager.Close(this);
            if (buffTarget == BattleMode.COMBAT)
            {
                Main.instance.StartCoroutine(FightMain.Begin(BattleMode.COMBAT, FriendMainUI.profile));
            }
            else if (buffTarget == BattleMode.BLOOD)
            {
                Main.instance.StartCoroutine(new RpcBloodstart(Profile.Instance.userBlood.selectEnemyId, GetHeroBuffs()).GetRequestEnum());
            }
            else if (buffTarget == BattleMode.ARENA)
            {
                StartArena();
            }
        }
        else if (gameObj == btn2.gameObject)
        {
            UIManager.Close(this);
        }
    }

    /// <summary>
    /// The heroBuffs string of RpcBloodstart and RpcArenaenemy: the extraBuff of each formation
    /// slot in slot order, joined with "_" like the hero lists of UserEnemyInfoData ("3_0_5"); an
    /// empty slot is written as 0. For example "0_2_1".
    /// </summary>
    public static string GetHeroBuffs()
    {
        string heroBuffs = string.Empty;
        foreach (UserHeroData hero in Profile.Instance.GetCurFormation(buffTarget).GetHeros(true))
        {
            heroBuffs += (heroBuffs.Length == 0 ? string.Empty : "_") + (hero == null ? 0 : hero.extraBuff);
        }
        return heroBuffs;
    }

    /// <summary>
    /// The arena battle starts with RpcArenaenemy(heroBuffs, cost); cost is FightPrepareUI.isCost
    /// (1 when the challenge is paid with cash). Its reply begins the battle.
    /// </summary>
    private void StartArena()
    {
        Main.instance.StartCoroutine(new RpcArenaenemy(GetHeroBuffs(), FightPrepareUI.isCost).GetRequestEnum());
    }
}
