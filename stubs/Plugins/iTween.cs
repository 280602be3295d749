// Stand-in for the iTween animation plugin (global namespace): the move, scale, rotate, look, fade and
// value tweens the game uses. Each tween is an iTween component on its target that eases over the
// stand-in's virtual time in Update and reports through onupdate/oncomplete (SendMessage by name).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// This stub has far fewer ease types than iTween itself, so passing any other name as a string
    /// makes Enum.Parse in Launch throw.
    /// </summary>
    public enum EaseType { linear, spring, easeInOutQuad, easeOutExpo, easeInCirc, easeOutCirc, easeInOutCirc, easeInBack, easeOutBack, easeOutElastic }

    Hashtable args;
    string type;
    float time, delay, runningTime, percentage;
    bool isLocal, useRealTime, isRunning, disposed;
    EaseType easeType;
    Vector3 v0, v1;
    float f0, f1;
    UIRect rect;
    Material mat;

    /// <summary>A Hashtable from key, value pairs.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable(args.Length / 2);
        if (args.Length % 2 != 0)
        {
            Debug.LogError("Tween Error: Hash requires an even number of arguments!");
            return null;
        }
        for (int i = 0; i < args.Length - 1; i += 2) h.Add(args[i], args[i + 1]);
        return h;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }
    public static void LookTo(GameObject target, Hashtable args) { Launch(target, args, "look"); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value"); }
    public static void FadeTo(GameObject target, float alpha, float time) { FadeTo(target, Hash("alpha", alpha, "time", time)); }

    /// <summary>
    /// Fades the alpha of target's widget or panel (else its renderer's material) and, as child tweens
    /// without callbacks, of everything below it.
    /// </summary>
    public static void FadeTo(GameObject target, Hashtable args)
    {
        args = CleanArgs(args);
        if (!args.Contains("includechildren") || (bool)args["includechildren"])
        {
            foreach (Transform child in target.transform)
            {
                Hashtable copy = (Hashtable)args.Clone();
                copy["ischild"] = true;
                FadeTo(child.gameObject, copy);
            }
        }
        Launch(target, args, "fade");
    }

    public static void MoveFrom(GameObject target, Vector3 position, float time) { MoveFrom(target, Hash("position", position, "time", time)); }

    /// <summary>Puts target at the given position now and moves it back to where it was.</summary>
    public static void MoveFrom(GameObject target, Hashtable args)
    {
        args = CleanArgs(args);
        bool local = args.Contains("islocal") && (bool)args["islocal"];
        Transform t = target.transform;
        Vector3 current = local ? t.localPosition : t.position;
        Vector3 from = Target(args, "position", current);
        if (local) t.localPosition = from; else t.position = from;
        args["position"] = current;
        Launch(target, args, "move");
    }

    public static void ScaleFrom(GameObject target, Vector3 scale, float time) { ScaleFrom(target, Hash("scale", scale, "time", time)); }

    /// <summary>Sets target to the given scale now and scales it back to its own.</summary>
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        args = CleanArgs(args);
        Vector3 current = target.transform.localScale;
        target.transform.localScale = Target(args, "scale", current);
        args["scale"] = current;
        Launch(target, args, "scale");
    }

    /// <summary>Sets target to the given rotation (Euler angles) now and turns it back to its own.</summary>
    public static void RotateFrom(GameObject target, Hashtable args)
    {
        args = CleanArgs(args);
        bool local = args.Contains("islocal") && (bool)args["islocal"];
        Transform t = target.transform;
        Vector3 current = local ? t.localEulerAngles : t.eulerAngles;
        Vector3 from = Target(args, "rotation", current);
        if (local) t.localEulerAngles = from; else t.eulerAngles = from;
        args["rotation"] = current;
        Launch(target, args, "rotate");
    }

    /// <summary>Stops and removes every tween on target.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween t in target.GetComponents<iTween>()) t.Dispose();
    }

    /// <summary>A screen-sized texture filled with color.</summary>
    public static Texture2D CameraTexture(Color color)
    {
        Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
        for (int x = 0; x < texture.width; x++)
            for (int y = 0; y < texture.height; y++) texture.SetPixel(x, y, color);
        texture.Apply();
        return texture;
    }

    /// <summary>Keys in lower case; int and double values as float.</summary>
    static Hashtable CleanArgs(Hashtable args)
    {
        Hashtable clean = new Hashtable(args.Count);
        foreach (DictionaryEntry e in args)
        {
            object v = e.Value;
            if (v is int i) v = (float)i;
            else if (v is double d) v = (float)d;
            clean[e.Key.ToString().ToLower()] = v;
        }
        return clean;
    }

    static void Launch(GameObject target, Hashtable args, string type)
    {
        iTween t = target.AddComponent<iTween>();
        t.args = CleanArgs(args);
        t.type = type;
        // A speed argument is ignored here, so only time sets the length, with 1 second as the
        // default. iTween itself can work out the time from a speed.
        t.time = t.args.Contains("time") ? (float)t.args["time"] : 1f;
        t.delay = t.args.Contains("delay") ? (float)t.args["delay"] : 0f;
        t.isLocal = t.args.Contains("islocal") && (bool)t.args["islocal"];
        t.useRealTime = t.args.Contains("ignoretimescale") && (bool)t.args["ignoretimescale"];
        object ease = t.args["easetype"];
        t.easeType = ease is EaseType et ? et : ease != null ? (EaseType)Enum.Parse(typeof(EaseType), ease.ToString(), true) : EaseType.easeOutExpo;
    }

    /// <summary>The key's Vector3 (or Transform's matching vector), else current with the x/y/z keys applied.</summary>
    static Vector3 Target(Hashtable args, string key, Vector3 current)
    {
        object v = args[key];
        if (v is Vector3 vec) return vec;
        if (v is Transform tr) return key == "scale" ? tr.localScale : key == "rotation" ? tr.eulerAngles : tr.position;
        if (args.Contains("x")) current.x = (float)args["x"];
        if (args.Contains("y")) current.y = (float)args["y"];
        if (args.Contains("z")) current.z = (float)args["z"];
        return current;
    }

    void Update()
    {
        if (disposed) return;
        // A copy made by Instantiate has no arguments; its tween ends.
        if (args == null)
        {
            Dispose();
            return;
        }
        float dt = useRealTime ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!isRunning)
        {
            if (delay > 0f)
            {
                delay -= dt;
                return;
            }
            TweenStart();
        }
        if (percentage < 1f)
        {
            Apply();
            CallBack("onupdate");
            runningTime += dt;
            percentage = time > 0f ? runningTime / time : 1f;
        }
        else
        {
            // Every tween ends here because a looptype argument is ignored. In iTween, loop and
            // pingPong tweens restart instead of ending.
            isRunning = false;
            percentage = 1f;
            Apply();
            if (type == "value") CallBack("onupdate");
            Dispose();
            CallBack("oncomplete");
        }
    }

    /// <summary>Takes the start values now; a newer tween of the same kind replaces a running one.</summary>
    void TweenStart()
    {
        // No onstart callback is made in this stub, whereas iTween calls onstart when a tween
        // begins.
        foreach (iTween other in GetComponents<iTween>())
            if (other != this && other.isRunning && other.type == type && type != "value") other.Dispose();
        Transform t = transform;
        switch (type)
        {
            case "move":
                v0 = isLocal ? t.localPosition : t.position;
                v1 = Target(args, "position", v0);
                break;
            case "scale":
                v0 = t.localScale;
                v1 = Target(args, "scale", v0);
                break;
            case "rotate":
                v0 = isLocal ? t.localEulerAngles : t.eulerAngles;
                v1 = Shortest(v0, Target(args, "rotation", v0));
                break;
            case "look":
                Quaternion before = t.rotation;
                v0 = t.eulerAngles;
                object look = args["looktarget"];
                if (look is Transform lt) t.LookAt(lt);
                else t.LookAt((Vector3)look);
                v1 = Shortest(v0, t.eulerAngles);
                t.rotation = before;
                isLocal = false;
                break;
            case "fade":
                // Fading an NGUI UIRect's alpha is something only this stub does. iTween itself
                // fades materials, GUI elements and lights, and knows nothing of NGUI widgets.
                rect = GetComponent<UIRect>();
                Renderer ren = rect == null ? GetComponent<Renderer>() : null;
                mat = ren != null ? ren.material : null;
                f0 = rect != null ? rect.alpha : mat != null ? mat.color.a : 1f;
                f1 = args.Contains("alpha") ? (float)args["alpha"] : args.Contains("amount") ? (float)args["amount"] : 0f;
                break;
            case "value":
                // Only float from/to values work here. iTween's ValueTo also takes Vector2,
                // Vector3, Color and Rect.
                f0 = (float)args["from"];
                f1 = (float)args["to"];
                break;
        }
        isRunning = true;
    }

    void Apply()
    {
        Transform t = transform;
        Vector3 v = new Vector3(Ease(v0.x, v1.x, percentage), Ease(v0.y, v1.y, percentage), Ease(v0.z, v1.z, percentage));
        switch (type)
        {
            case "move":
                if (isLocal) t.localPosition = v; else t.position = v;
                break;
            case "scale":
                t.localScale = v;
                break;
            case "rotate":
            case "look":
                if (isLocal) t.localRotation = Quaternion.Euler(v); else t.rotation = Quaternion.Euler(v);
                break;
            case "fade":
                float a = Ease(f0, f1, percentage);
                if (rect != null) rect.alpha = a;
                else if (mat != null) mat.color = new Color(mat.color.r, mat.color.g, mat.color.b, a);
                break;
        }
    }

    /// <summary>Calls the named method (SendMessage on the callback's target, else this object) or invokes a delegate.</summary>
    void CallBack(string name)
    {
        if (!args.Contains(name) || args.Contains("ischild")) return;
        object cb = args[name];
        object param = type == "value" && name == "onupdate" ? Ease(f0, f1, percentage) : args[name + "params"];
        GameObject target = args[name + "target"] as GameObject ?? gameObject;
        if (cb is string method) target.SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
        else if (cb is Delegate d) d.DynamicInvoke(d.Method.GetParameters().Length == 0 ? null : new object[] { param });
    }

    void Dispose()
    {
        isRunning = false;
        disposed = true;
        Destroy(this);
    }

    /// <summary>The end angles moved by whole turns to be at most half a turn from the start.</summary>
    static Vector3 Shortest(Vector3 from, Vector3 to)
    {
        return new Vector3(Clerp(from.x, to.x), Clerp(from.y, to.y), Clerp(from.z, to.z));
    }

    static float Clerp(float start, float end)
    {
        if (end - start < -180f) return end + 360f;
        if (end - start > 180f) return end - 360f;
        return end;
    }

    float Ease(float start, float end, float value)
    {
        float s = 1.70158f;
        switch (easeType)
        {
            case EaseType.linear:
                return Mathf.Lerp(start, end, value);
            case EaseType.spring:
                value = Mathf.Clamp01(value);
                value = (Mathf.Sin(value * Mathf.PI * (0.2f + 2.5f * value * value * value)) * (float)Math.Pow(1f - value, 2.2f) + value) * (1f + 1.2f * (1f - value));
                return start + (end - start) * value;
            case EaseType.easeInOutQuad:
                value /= 0.5f;
                end -= start;
                if (value < 1f) return end * 0.5f * value * value + start;
                value--;
                return -end * 0.5f * (value * (value - 2f) - 1f) + start;
            case EaseType.easeInCirc:
                end -= start;
                return -end * (Mathf.Sqrt(1f - value * value) - 1f) + start;
            case EaseType.easeOutCirc:
                value--;
                end -= start;
                return end * Mathf.Sqrt(1f - value * value) + start;
            case EaseType.easeInOutCirc:
                value /= 0.5f;
                end -= start;
                if (value < 1f) return -end * 0.5f * (Mathf.Sqrt(1f - value * value) - 1f) + start;
                value -= 2f;
                return end * 0.5f * (Mathf.Sqrt(1f - value * value) + 1f) + start;
            case EaseType.easeInBack:
                end -= start;
                return end * value * value * ((s + 1f) * value - s) + start;
            case EaseType.easeOutBack:
                end -= start;
                value -= 1f;
                return end * (value * value * ((s + 1f) * value + s) + 1f) + start;
            case EaseType.easeOutElastic:
                end -= start;
                if (value == 0f) return start;
                if (value == 1f) return start + end;
                float p = 0.3f;
                return end * (float)Math.Pow(2f, -10f * value) * Mathf.Sin((value - p * 0.25f) * (2f * Mathf.PI) / p) + end + start;
            default:
                end -= start;
                return end * (-(float)Math.Pow(2f, -10f * value) + 1f) + start;
        }
    }
}
