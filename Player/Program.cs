// The host example: it does Unity's part and no more. It creates the scene object with Main, runs
// frames, prints Debug.Log lines (the Unity stand-in writes them to stdout) and reads touch input
// as lines on stdin:
//   click <path>        deliver a click to the active GameObject at <path>
//   type <path> <text>  set the UIInput at <path>
//   wait <seconds>      run frames for that much virtual time
//   show                print every active node that carries a widget
//   quit
// It exits when Application.Quit is called or stdin ends.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            new GameObject("Main", typeof(global::Main));
            Engine.Frame();
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            {
                string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0 || parts[0].StartsWith("#"))
                    continue;
                Console.WriteLine("> " + line.Trim());
                switch (parts[0])
                {
                    case "click":
                        GameObject target = Find(line.Trim().Substring(6).Trim());
                        if (target != null)
                            UICamera.Click(target);
                        Engine.Frame();
                        break;
                    case "type":
                        GameObject field = parts.Length > 1 ? Find(parts[1]) : null;
                        UIInput input = field != null ? field.GetComponent<UIInput>() : null;
                        if (input != null)
                            input.value = parts.Length > 2 ? parts[2] : string.Empty;
                        else
                            Console.WriteLine("no input at " + (parts.Length > 1 ? parts[1] : ""));
                        Engine.Frame();
                        break;
                    case "wait":
                        Engine.Run(parts.Length > 1 ? float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture) : 1f);
                        break;
                    case "show":
                        foreach (KeyValuePair<string, GameObject> node in Nodes())
                            Show(node.Key, node.Value);
                        break;
                    case "quit":
                        return 0;
                    default:
                        Console.WriteLine("unknown command: " + parts[0]);
                        break;
                }
            }
            return 0;
        }

        // A path names the nodes from a root, or is a unique tail of such a path.
        static GameObject Find(string path)
        {
            List<KeyValuePair<string, GameObject>> all = Nodes();
            List<GameObject> hits = all.Where(p => p.Key == path).Select(p => p.Value).ToList();
            if (hits.Count == 0)
                hits = all.Where(p => p.Key.EndsWith("/" + path)).Select(p => p.Value).ToList();
            if (hits.Count == 1)
                return hits[0];
            Console.WriteLine(hits.Count == 0 ? "nothing active at " + path : "more than one node at " + path);
            return null;
        }

        // Every active node with its path, parents before children.
        static List<KeyValuePair<string, GameObject>> Nodes()
        {
            List<KeyValuePair<string, GameObject>> all = new List<KeyValuePair<string, GameObject>>();
            foreach (GameObject root in Engine.Roots.ToList())
                Collect(root.transform, root.name, all);
            return all;
        }

        static void Collect(Transform t, string path, List<KeyValuePair<string, GameObject>> all)
        {
            if (!t.gameObject.activeInHierarchy)
                return;
            all.Add(new KeyValuePair<string, GameObject>(path, t.gameObject));
            foreach (Transform child in t)
                Collect(child, path + "/" + child.name, all);
        }

        static void Show(string path, GameObject go)
        {
            List<string> shown = new List<string>();
            UILabel label = go.GetComponent<UILabel>();
            if (label != null && label.enabled)
                shown.Add("label \"" + label.text + "\"");
            UISprite sprite = go.GetComponent<UISprite>();
            if (sprite != null && sprite.enabled)
                shown.Add("sprite " + sprite.spriteName);
            UIInput input = go.GetComponent<UIInput>();
            if (input != null)
                shown.Add("input \"" + input.value + "\"");
            UIZoomButton button = go.GetComponent<UIZoomButton>();
            if (button != null)
                shown.Add("button" + (button.disabled ? " disabled" : "") + (button.selected ? " selected" : ""));
            if (shown.Count > 0)
                Console.WriteLine(path + ": " + string.Join(", ", shown));
        }
    }
}
