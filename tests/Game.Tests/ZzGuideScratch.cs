using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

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
        return "guide=" + Profile.Instance.user.newGuide + " guiding=" + g.isGuiding + " top=" + top + " hs=" + (HeroShowerUI.instance != null) + " tip=" + (tip == null ? "" : tip.GetComponent<UILabel>().text)
            + " dlg=" + (dlg == null ? "" : dlg.GetComponent<UILabel>().text) + " hand=" + target;
    }
    static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

    [Fact]
    public void Walk()
    {
        string script = System.IO.File.ReadAllText("/tmp/guide/scratch/setup.txt");
        foreach (string line in script.Split('\n'))
        {
            string[] p = line.Split('|');
            if (p.Length == 3 && p[0] == "R") ReplyChanged(p[1], p[2].Split("=>"));
        }
        EnterGame();
        string log = "";
        for (int i = 0; i < 60; i++)
        {
            string s = State();
            log += i + ": " + s + "\n"; if (AchieveUI.instance != null) log += "   list: " + string.Join(",", AchieveUI.instance.acheiveList.datas.Cast<AchievementInfoData>().Select(a => a.id + ":" + a.isReward)) + " cur=" + AchieveUI.instance.currentSelectId + "\n";
            System.IO.File.WriteAllText("/tmp/guide/scratch/log.txt", log + string.Join("\n", Errors));
            if (Find("GuideManager/Dialogue/BtnDialogue") != null) { Click("GuideManager/Dialogue/BtnDialogue"); }
            else if (Find("GuideManager/BtnGuide") != null) { UICamera.Click(Find("GuideManager/BtnGuide")); Engine.Frame(); }
            else if (NickNameUI.instance != null) { Type("NickNameUI/TextField/Input", "Neo"); UICamera.Click(NickNameUI.instance.btnClose.gameObject); }
            else if (UIManager.UIBaseList.Count > 0 && UIManager.GetLastPanel() is PopUpUI) { log += "   popup: " + UIManager.Get<PopUpUI>().centralLabel.text + "\n"; UICamera.Click(UIManager.Get<PopUpUI>().btnOK.gameObject); }
            Run(1.5f);
        }
        log += string.Join("\n", Errors);
        System.IO.File.WriteAllText("/tmp/guide/scratch/log.txt", log);
    }
}
