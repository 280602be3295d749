using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// Base of the game's tests. Each test starts from a fresh scene as Player makes it: the engine and
/// the game's static state are reset, the game-server stand-in runs on a free loopback port with
/// the shipped replies under the test's own (Reply), and the scene object with Main exists (LogInUI
/// is open). Helpers click and type by node path as Player does, run frames, sign in and enter the
/// game, and list the acts the server received and the errors the engine logged.
/// </summary>
[Collection("Engine")]
public abstract class GameTest : IDisposable
{
    protected readonly GameServer.Server server = new GameServer.Server();
    readonly string overlay = Directory.CreateTempSubdirectory("replies").FullName;
    readonly List<KeyValuePair<string, byte[]>> received = new List<KeyValuePair<string, byte[]>>();
    readonly TextWriter console = Console.Out;
    readonly LogWriter log;

    protected GameTest()
    {
        log = new LogWriter(console);
        Console.SetOut(log);
        Engine.Reset();
        // Static state the engine reset does not reach: the request queue, the wait icon's count,
        // the player, the achievements built from it, the home screen's hold on it and the new heroes
        // queued for the hero show, the chapter list's kept selection, the adventure hub's entry and
        // new adventures, the mail box's fetch time, the announcements' fly-by switch.
        RpcBase.rpcList.Clear();
        RpcWaitIcon.Clear();
        Profile.Instance = null;
        AchievementManager.Instance = null;
        MainUI.profile = null;
        HeroShowerUI.heroIds.Clear();
        TollgateUI.Clear();
        AnotherActivityUI.curr_adventure_uid = 0;
        AnotherActivityUI.newAdvenList.Clear();
        RpcGetusermail.lastModify = 0;
        AnnounceManager.isShow = false;
        server.Received += (act, pd) => { lock (received) received.Add(new KeyValuePair<string, byte[]>(act, pd)); };
        server.Start(0, overlay, Path.Combine(AppContext.BaseDirectory, "replies"));
        new GameObject("Main", typeof(Main));
        // Main.Awake read the address from settings.json.
        RpcBase.url = server.Url;
        RpcBase.host = server.Host;
        UIManager.ToggleUICamera(true);
        UIManager.ToggleRpcCamera(true);
        UIManager.ToggleGuideCamera(true);
    }

    public virtual void Dispose()
    {
        server.Stop();
        Console.SetOut(console);
        Directory.Delete(overlay, true);
    }

    /// <summary>
    /// The server answers act with text from now on: JSON (fields of the act's reply type) or a
    /// plain text reply such as "stop" or "error:...".
    /// </summary>
    protected void Reply(string act, string text)
    {
        bool json = text.TrimStart().StartsWith("{");
        File.Delete(Path.Combine(overlay, act + (json ? ".txt" : ".json")));
        File.WriteAllText(Path.Combine(overlay, act + (json ? ".json" : ".txt")), text);
    }

    /// <summary>
    /// The server answers act with its shipped JSON reply in which each text replacements[2i] is
    /// replaced by replacements[2i + 1], e.g. ("user.getInfo", "\"signFlag\": 1", "\"signFlag\": 0").
    /// </summary>
    protected void ReplyChanged(string act, params string[] replacements)
    {
        string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "replies", act + ".json"));
        for (int i = 0; i < replacements.Length; i += 2)
        {
            Assert.Contains(replacements[i], json);
            json = json.Replace(replacements[i], replacements[i + 1]);
        }
        Reply(act, json);
    }

    /// <summary>
    /// The acts the server received, in order.
    /// </summary>
    protected List<string> Received
    {
        get { lock (received) return received.Select(r => r.Key).ToList(); }
    }

    /// <summary>
    /// How many times the server received act.
    /// </summary>
    protected int Count(string act)
    {
        return Received.Count(a => a == act);
    }

    /// <summary>
    /// The request bodies of act the server received, in order, decoded.
    /// </summary>
    protected List<T> SentAll<T>(string act)
    {
        lock (received) return received.Where(r => r.Key == act).Select(r => ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(r.Value))).ToList();
    }

    /// <summary>
    /// The last request body of act, decoded.
    /// </summary>
    protected T Sent<T>(string act)
    {
        return SentAll<T>(act).Last();
    }

    /// <summary>
    /// The "Error:" entries the engine logged (an exception in a callback or coroutine, with its
    /// stack lines), so a test can assert there are none.
    /// </summary>
    protected List<string> Errors
    {
        get { return log.Errors(); }
    }

    /// <summary>
    /// Fails with the full text of the logged errors, if any.
    /// </summary>
    protected void AssertNoErrors()
    {
        List<string> errors = Errors;
        Assert.True(errors.Count == 0, string.Join("\n", errors));
    }

    /// <summary>
    /// The active GameObject at path: names from a scene root, or a unique tail of such a path
    /// (e.g. "LogIn/LogInBtn"); null when there is none or more than one.
    /// </summary>
    protected static GameObject Find(string path)
    {
        List<KeyValuePair<string, GameObject>> all = new List<KeyValuePair<string, GameObject>>();
        foreach (GameObject root in Engine.Roots)
            Collect(root.transform, root.name, all);
        List<GameObject> hits = all.Where(p => p.Key == path).Select(p => p.Value).ToList();
        if (hits.Count == 0)
            hits = all.Where(p => p.Key.EndsWith("/" + path)).Select(p => p.Value).ToList();
        return hits.Count == 1 ? hits[0] : null;
    }

    static void Collect(Transform t, string path, List<KeyValuePair<string, GameObject>> all)
    {
        if (!t.gameObject.activeInHierarchy)
            return;
        all.Add(new KeyValuePair<string, GameObject>(path, t.gameObject));
        foreach (Transform child in t)
            Collect(child, path + "/" + child.name, all);
    }

    static GameObject Get(string path)
    {
        GameObject go = Find(path);
        Assert.True(go != null, "no single active node at " + path);
        return go;
    }

    /// <summary>
    /// A touch on the node at path, then a frame.
    /// </summary>
    protected static void Click(string path)
    {
        Click(Get(path));
    }

    /// <summary>
    /// A touch on go, then a frame.
    /// </summary>
    protected static void Click(GameObject go)
    {
        Assert.NotNull(go);
        UICamera.Click(go);
        Engine.Frame();
    }

    /// <summary>
    /// Sets the UIInput at path, then a frame.
    /// </summary>
    protected static void Type(string path, string text)
    {
        UIInput input = Get(path).GetComponent<UIInput>();
        Assert.True(input != null, "no UIInput at " + path);
        input.value = text;
        Engine.Frame();
    }

    /// <summary>
    /// The text of the UILabel at path.
    /// </summary>
    protected static string Label(string path)
    {
        return Get(path).GetComponent<UILabel>().text;
    }

    /// <summary>
    /// The value of the UIInput at path.
    /// </summary>
    protected static string Input(string path)
    {
        return Get(path).GetComponent<UIInput>().value;
    }

    /// <summary>
    /// The central text of the front-most popup, or null when none is open.
    /// </summary>
    protected static string PopupText()
    {
        PopUpUI popup = UIManager.Get<PopUpUI>();
        return popup == null ? null : popup.centralLabel.text;
    }

    protected static void Run(float seconds)
    {
        Engine.Run(seconds);
    }

    protected static bool RunUntil(Func<bool> cond, float maxSeconds = 10)
    {
        return Engine.RunUntil(cond, maxSeconds);
    }

    /// <summary>
    /// Signs in on LogInUI's login form, picks the first server, enters the game and runs until the
    /// home screen is open and settled (requests answered, fade and open animation done).
    /// </summary>
    protected static void EnterGame(string account = "player1", string password = "secret1")
    {
        Run(1);
        Type("LogIn/Account/TextField/Input", account);
        Type("LogIn/Password0/TextField/Input", password);
        Click("LogIn/LogInBtn");
        Run(1);
        Click("ChangeServer/ChangeServerText");
        Run(1);
        Click("AllServers/RecentServers/ServerInfo1/ZoomButton");
        Run(1);
        Click("ChangeServer/EnterGameBtn");
        Assert.True(RunUntil(() => MainUI.instance != null && RpcBase.rpcList.Count == 0, 20), "the home screen did not open");
        Run(1);
    }

    /// <summary>
    /// Writes through to the console and keeps the text for Errors.
    /// </summary>
    class LogWriter : TextWriter
    {
        readonly TextWriter inner;
        readonly StringBuilder text = new StringBuilder();

        public LogWriter(TextWriter inner)
        {
            this.inner = inner;
        }

        public override Encoding Encoding
        {
            get { return inner.Encoding; }
        }

        public override void Write(char value)
        {
            lock (text) text.Append(value);
            inner.Write(value);
        }

        public override void Write(string value)
        {
            lock (text) text.Append(value);
            inner.Write(value);
        }

        public List<string> Errors()
        {
            string[] lines;
            lock (text) lines = text.ToString().Split('\n');
            List<string> errors = new List<string>();
            bool inError = false;
            foreach (string line in lines)
            {
                if (line.StartsWith("Error:"))
                    errors.Add(line.TrimEnd());
                else if (inError && line.StartsWith("   at "))
                    errors[errors.Count - 1] += "\n" + line.TrimEnd();
                else
                {
                    inError = false;
                    continue;
                }
                inError = true;
            }
            return errors;
        }
    }
}
