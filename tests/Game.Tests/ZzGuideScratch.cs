using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ZzGuideScratch : GameTest
{
    static string State()
    {
        GuideManager g = GuideManager.instance;
        string top = UIManager.UIBaseList.Count > 0 ? UIManager.GetLastPanel().GetType().Name : "-";
        GameObject tip = Find("GuideManager/ActionTips/Tips");
        GameObject hand = Find("GuideManager/BtnGuide");
        string target = "";
        if (hand != null)
        {
            var f = typeof(GuideManager).GetField("target", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            GameObject t = f.GetValue(g) as GameObject;
            target = t == null ? "null" : Path(t.transform);
        }
        GameObject dlg = Find("GuideManager/Dialogue/Words");
        return "guide=" + Profile.Instance.user.newGuide + " guiding=" + g.isGuiding + " top=" + top + " hs=" + (HeroShowerUI.instance != null ? "close:" + HeroShowerUI.instance.btnClose.gameObject.activeSelf + ",next:" + HeroShowerUI.instance.btnNext.gameObject.activeSelf + ",body:" + (HeroShowerUI.instance.hero.GetBody() != null) + ",ids:" + HeroShowerUI.heroIds.Count : "no") + " tip=" + (tip == null ? "" : tip.GetComponent<UILabel>().text)
            + " dlg=" + (dlg == null ? "" : dlg.GetComponent<UILabel>().text) + " hand=" + target + " rpc=" + RpcBase.rpcList.Count + " battle=" + (BattleUI.Instance != null) + " chest=" + (BattleChestGet.instance != null) + " tg=" + (TollgateUI.instance == null ? "null" : (TollgateUI.instance == UIManager.GetLastPanel()) + "/" + TollgateUI.instance.transform.localPosition.x + "/" + TollgateUI.instance.contentList.loadComplete);
    }
    static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

    [Fact]
    public void Walk()
    {
        string dir = "/work/main/tests/Game.Tests/Data/Replies/NewPlayer";
        foreach (string f in Directory.GetFiles(dir))
            Reply(System.IO.Path.GetFileNameWithoutExtension(f), File.ReadAllText(f));
        string[] setup = File.ReadAllLines("/tmp/guide/scratch/setup.txt");
        Action<string> apply = key =>
        {
            foreach (string line in setup)
            {
                string[] p = line.Split('|');
                if (p.Length == 4 && p[0] == key && p[1] == "R") ReplyChanged(p[2], p[3].Split("=>"));
                if (p.Length == 4 && p[0] == key && p[1] == "T") Reply(p[2], p[3]);
                if (p.Length == 4 && p[0] == key && p[1] == "S") { string[] r = p[3].Split("=>"); Reply(p[2], File.ReadAllText(dir + "/" + p[2] + ".json").Replace(r[0], r[1])); }
            }
        };
        apply("start");
        Run(1);
        Type("LogIn/Account/TextField/Input", "player1");
        Type("LogIn/Password0/TextField/Input", "secret1");
        Click("LogIn/LogInBtn");
        Run(1);
        Click("ChangeServer/EnterGameBtn");
        RunUntil(() => GuideManager.instance != null, 20);
        string log = "";
        int last = -1; bool sawResult = false;
        for (int i = 0; i < 260; i++)
        {
            int ng = Profile.Instance.user.newGuide;
            if (ng != last) { apply("g" + ng); last = ng; }
            string s = MainUI.instance == null && BattleUI.Instance == null && BattleChestGet.instance == null ? "no main" : State();
            log += i + ": " + s + "\n";
            if (ReplaceUI.instance != null) log += "   replace: " + string.Join(",", ReplaceUI.instance.elementList.datas.Select(d => d.GetType().Name + ":" + (d is UserSkillData ? ((UserSkillData)d).skillId + "/" + ((UserSkillData)d).heroId : ""))) + " skills=" + string.Join(",", Profile.Instance.userSkill.Select(k => k.id + ":" + k.skillId + "/" + k.heroId)) + "\n";
            if (RaiseHeroStarUI.instance != null) log += "   raise: " + RaiseHeroStarUI.instance.sourceList.loadComplete + " " + string.Join(",", RaiseHeroStarUI.instance.sourceList.datas.Select(d => d is UserHeroData ? ((UserHeroData)d).id + ":" + ((UserHeroData)d).heroId : d.GetType().Name)) + "\n";
            log += "   heroes=" + string.Join(",", Profile.Instance.userHero.Select(h => h.id + ":" + h.heroId + "/" + h.level + "/" + h.strLevel)) + "\n";
            File.WriteAllText("/tmp/guide/scratch/log.txt", log + string.Join("\n", Errors));

            if (HeroShowerUI.instance != null && Find("GuideManager/BtnGuide") == null && HeroShowerUI.instance.btnClose.gameObject.activeInHierarchy) { UICamera.Click(HeroShowerUI.instance.btnClose.gameObject); log += "   close show\n"; }
            else if (Profile.Instance.user.newGuide == 10 && BattleChestGet.instance != null && Find("GuideManager/BtnGuide") == null && BattleChestGet.instance.waitingForClick) { UICamera.Click(BattleChestGet.instance.chests[1].gameObject); log += "   chest\n"; }
            else if (Profile.Instance.user.newGuide == 10 && BattleChestGet.instance != null && Find("GuideManager/BtnGuide") == null && BattleChestGet.instance.quitBtn.gameObject.activeInHierarchy) { UICamera.Click(BattleChestGet.instance.quitBtn.gameObject); log += "   quit\n"; }
            else if (ChallengeSuccessUI.instance != null && Find("GuideManager/BtnGuide") == null && !Profile.Instance.user.newGuide.Equals(10)) { }
            else if (Find("GuideManager/Dialogue/BtnDialogue") != null) { Click("GuideManager/Dialogue/BtnDialogue"); }
            else if (Find("GuideManager/BtnGuide") != null) { UICamera.Click(Find("GuideManager/BtnGuide")); Engine.Frame(); }
            else if (NickNameUI.instance != null) { Type("NickNameUI/TextField/Input", "Neo"); UICamera.Click(NickNameUI.instance.btnClose.gameObject); }
            else if (UIManager.UIBaseList.Count > 0 && UIManager.GetLastPanel() is PopUpUI) { log += "   popup: " + UIManager.Get<PopUpUI>().centralLabel.text + "\n"; UICamera.Click(UIManager.Get<PopUpUI>().btnOK.gameObject); }
            Run(1f);
        }
        log += string.Join("\n", Errors);
        File.WriteAllText("/tmp/guide/scratch/log.txt", log);
    }
}
