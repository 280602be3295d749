/// <summary>
/// JSON:
///{"AdventureInfoData":[{"type":1,"desc":"\u5730\u4E0B\u57CE\u6218\uFF1A\u53EF\u4EE5\u5728\u5730\u4E0B\u57CE\u4EA4\u6changold\u7684\u9053\u5177<size=20><color=00ff00ff>(1.改为获得vip经验";
/// "id":302,"name":"\u54C8\u5229\u6CE2\u7279\u00B7\u6CE2\u7279 ","icon":"character_d1_3.png","weight":100,"award":0,"limitTime":0,"chapter":0,"conditionVar1":1,"conditionVar2":0}]}
/// </summary>
public class AdventureInfoData : AdventureInfoDataBase
{
    /// <summary>
    /// A parameterless constructor lets Data.CreateObject build instances through
    /// Activator.CreateInstance. Every field comes from AdventureInfoDataBase.
    /// </summary>
    public AdventureInfoData() { }
}
