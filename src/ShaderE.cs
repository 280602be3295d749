using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stacks replacement shaders on an object's renderers: the one with the highest priority is in use,
/// and removing it brings back the next (or the original materials). Values set per shader are
/// applied whenever that shader is in use.
/// </summary>
public class ShaderE : MonoBehaviour
{
    class Entry
    {
        public Shader shader;
        public int priority;
        public Dictionary<string, Color> colors = new Dictionary<string, Color>();
    }

    private List<Entry> mEntries = new List<Entry>();
    private Dictionary<Renderer, Shader> mOriginal = new Dictionary<Renderer, Shader>();
    private Dictionary<string, Color> mValues = new Dictionary<string, Color>();

    public void AddShader(Shader shader, int priority)
    {
        if (shader == null || mEntries.Exists(e => e.shader == shader))
            return;
        mEntries.Add(new Entry { shader = shader, priority = priority });
        mEntries.Sort((a, b) => b.priority.CompareTo(a.priority));
        Apply();
    }

    public void RemoveShader(Shader shader)
    {
        mEntries.RemoveAll(e => e.shader == shader);
        Apply();
    }

    /// <summary>
    /// A value for one shader, used while that shader is the one in use.
    /// </summary>
    public void SetValue(Shader shader, string name, Color value)
    {
        Entry entry = mEntries.Find(e => e.shader == shader);
        if (entry != null)
        {
            entry.colors[name] = value;
            Apply();
        }
    }

    /// <summary>
    /// A value for whatever shader is in use.
    /// </summary>
    public void SetValue(string name, Color value)
    {
        mValues[name] = value;
        Apply();
    }

    void Apply()
    {
        Entry top = mEntries.Count > 0 ? mEntries[0] : null;
        foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
        {
            Material m = r.material;
            if (m == null)
                continue;
            if (!mOriginal.ContainsKey(r))
                mOriginal[r] = m.shader;
            m.shader = top != null ? top.shader : mOriginal[r];
            if (top != null)
            {
                foreach (KeyValuePair<string, Color> kv in top.colors)
                    m.SetColor(kv.Key, kv.Value);
            }
            foreach (KeyValuePair<string, Color> kv in mValues)
                m.SetColor(kv.Key, kv.Value);
        }
    }
}
