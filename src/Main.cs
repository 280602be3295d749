using System.Collections;
using UnityEngine;

/// <summary>
/// The scene's entry and the long-lived coroutine host: flows that must outlive the screen that
/// starts them run on Main.instance. Awake makes what the scene held: the settings (AssetMgr), the
/// UI root, the "SDK" object with SDK and SDKCall, and the managers that need no player; then it
/// opens LogInUI. Once the platform sign-in is done and a server is chosen, LogInUI runs
/// StartGame, which signs in to the game server, loads the static tables and the player, adds the
/// managers that work on the player's data and opens the first screen.
/// </summary>
public class Main : MonoBehaviour
{
    public static Main instance;

    /// <summary>
    /// Set when the static tables had to be read from the bundled Constinfo (RpcGetconstinfo);
    /// names are then shown with an "@" in front.
    /// </summary>
    public static bool oldVersion;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        AssetMgr.Load();
        UIManager.Init();
        // The layers of the level's solid buildings and of its glass (which skills shake).
        Scene.buildingColliderLayer = LayerMask.NameToLayer("Building");
        Scene.glassColliderLayer = LayerMask.NameToLayer("Glass");

        GameObject sdk = new GameObject("SDK", typeof(SDK), typeof(SDKCall));
        DontDestroyOnLoad(sdk);

        AddManager<AnnounceManager>(UIManager.Root);
        AddManager<TreasureAnnounceManager>(UIManager.Root);
        AddManager<AwardTipsManager>(UIManager.Forward).tipsPrefab = Assets.Load("Prefabs/Gui/AwardTipsRender") as GameObject;
        NGUITools.AddChild(UIManager.Forward, Assets.Load("Prefabs/Gui/TipsManager") as GameObject).name = "TipsManager";

        UIManager.Open<LogInUI>();
    }

    private static T AddManager<T>(GameObject parent) where T : Component
    {
        GameObject go = NGUITools.AddChild(parent);
        go.name = typeof(T).Name;
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Gives a manager that finds its camera by layer (the guide, the achievement tips) a UI
    /// camera of its own over the other UI layers, as UIManager gives Root and Forward theirs.
    /// </summary>
    private static void AddLayerCamera(GameObject go, string layerName, float depth)
    {
        go.layer = LayerMask.NameToLayer(layerName);
        UIManager.AddCamera(go, depth);
    }

    /// <summary>
    /// Run by LogInUI.Close when the platform sign-in has given an sso. A failed request has shown
    /// its error popup and ends the start here.
    /// </summary>
    public IEnumerator StartGame()
    {
        RpcLogin login = new RpcLogin(SDKCall.instance.sso, SDKCall.instance.person, Profile.Instance.serverId);
        yield return StartCoroutine(login.GetRequestEnum());
        if (login.getInfoData == null || login.getInfoData.ret != 0)
        {
            yield break;
        }

        yield return StartCoroutine(StaticData.Instance.Init());

        RpcGetinfo getInfo = new RpcGetinfo();
        yield return StartCoroutine(getInfo.GetRequestEnum());
        if (getInfo.getInfoData == null || getInfo.getInfoData.ret != 0 || getInfo.getInfoData.user == null)
        {
            yield break;
        }

        // These read the player's data from their Start on.
        gameObject.AddComponent<TimeManager>();
        AchieveTipsManager achieveTips = AddManager<AchieveTipsManager>(UIManager.UIRoot);
        AddLayerCamera(achieveTips.gameObject, "UITips", 3f);
        achieveTips.tipsPrefab = Assets.Load("Prefabs/Gui/AchieveTipsRender") as GameObject;
        // The tips are seen by the UITips camera only: the scene's prefab is on that layer (a view
        // holds no layer), and its clones keep it.
        NGUITools.SetLayer(achieveTips.tipsPrefab, achieveTips.gameObject.layer);
        GameObject guide = NGUITools.AddChild(UIManager.UIRoot, Assets.Load("Prefabs/Gui/GuideManager") as GameObject);
        guide.name = "GuideManager";
        AddLayerCamera(guide, "UIGuide", 2f);

        if (Profile.Instance.user.newGuide == 0)
        {
            // A new player starts in the guide's first battle, the first campaign stage; the
            // battle opens the home screen when it ends.
            yield return StartCoroutine(new RpcStagestart(StaticData.Instance.GetFirstStageInfo()).GetRequestEnum());
        }
        else
        {
            UIManager.Open<MainUI>();
        }
        // LogInUI faded the screen out on its way to the game.
        CameraFade.Instance.Fade(1f, 0f, 0.5f);
    }
}
