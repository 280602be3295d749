// Stand-in for Unity's legacy UnityEngine.Animation: clips and states are kept; a played state runs for
// its clip's length in game time (Once/Default stop at the end, Loop/PingPong/ClampForever keep playing).
// The Animation of a blank-art placeholder model (Resources) has no clips of its own: it answers any clip
// name with a blank clip of 1 s made on demand; other Animations know only the clips added to them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1, BasedOnClipBounds = 2, BasedOnUserBounds = 3 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public sealed class AnimationCurve
    {
        readonly List<Keyframe> keys = new List<Keyframe>();
        public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }
        public int AddKey(Keyframe key)
        {
            if (keys.Any(k => k.time == key.time)) return -1;
            keys.Add(key);
            keys.Sort((a, b) => a.time.CompareTo(b.time));
            return keys.IndexOf(key);
        }
        internal float EndTime { get { return keys.Count == 0 ? 0f : keys[keys.Count - 1].time; } }
    }

    public sealed class AnimationClip : Object
    {
        internal readonly Dictionary<(string, Type, string), AnimationCurve> curves = new Dictionary<(string, Type, string), AnimationCurve>();
        internal float blankLength;
        /// <summary>The time of the last key of its curves (a blank clip: its blank length).</summary>
        public float length { get { return curves.Values.Select(c => c.EndTime).DefaultIfEmpty(blankLength).Max(); } }
        public WrapMode wrapMode { get; set; }
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            if (curve == null) curves.Remove((relativePath, type, propertyName));
            else curves[(relativePath, type, propertyName)] = curve;
        }
    }

    public sealed class AnimationState
    {
        internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; wrapMode = clip.wrapMode; }
        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        public bool enabled { get; set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; }
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public float length { get { return clip.length; } }
        public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
        internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        internal List<AnimationState> states = new List<AnimationState>();
        readonly List<string> queue = new List<string>();
        bool autoPlayed;
        /// <summary>Set on a blank-art placeholder model's Animation: every clip name has a blank 1 s clip.</summary>
        internal bool blankArt;
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public AnimationCullingType cullingType { get; set; }
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s = states.FirstOrDefault(x => x.name == name);
                // With blankArt set, an unknown name makes and adds a blank clip of 1 s and
                // returns its new state. Unity's Animation, and this one without blankArt, return
                // null for a name that has no state.
                if (s != null || !blankArt || name == null) return s;
                AddClip(new AnimationClip { objName = name, blankLength = 1f }, name);
                return states[states.Count - 1];
            }
        }
        public bool isPlaying { get { return states.Any(s => s.enabled); } }
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
        public AnimationClip GetClip(string name) { return this[name]?.clip; }
        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState(clip, newName) { wrapMode = clip.wrapMode != WrapMode.Default ? clip.wrapMode : wrapMode });
        }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = this[animation];
            if (s == null) { Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
            foreach (AnimationState o in states)
                if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.enabled = false; o.time = 0f; }
            s.enabled = true; s.time = 0f; s.weight = 1f;
            return true;
        }
        /// <summary>
        /// Every CrossFade overload here plays at once and ignores fadeLength. Unity blends from
        /// the playing states to the new one over fadeLength seconds.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
        public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers); }
        public AnimationState PlayQueued(string animation, QueueMode queue)
        {
            AnimationState s = this[animation];
            if (s == null) return null;
            // This returns the named state itself, and the queue keeps only its name. Unity's
            // PlayQueued makes and returns a new copy of the state and plays that copy, so the
            // original state and the returned one are distinct objects there.
            if (queue == QueueMode.PlayNow || !isPlaying) Play(animation); else this.queue.Add(animation);
            return s;
        }
        public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return PlayQueued(animation, queue); }
        public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0f; } queue.Clear(); }
        /// <summary>Applies the current state to the model; there is no model here.</summary>
        public void Sample() { }
        public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

        internal override bool HasEngineUpdate { get { return true; } }
        internal override void EngineUpdate()
        {
            if (!autoPlayed)
            {
                autoPlayed = true;
                if (playAutomatically && clip != null && this[clip.name] != null && !isPlaying) Play(clip.name);
            }
            foreach (AnimationState s in states)
            {
                if (!s.enabled) continue;
                s.time += Time.deltaTime * s.speed;
                WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
                if ((w == WrapMode.Default || w == WrapMode.Once) && s.time >= s.length) { s.enabled = false; s.time = 0f; }
            }
            if (!isPlaying && queue.Count > 0) { string next = queue[0]; queue.RemoveAt(0); Play(next); }
        }
        internal override void CopyState(Component source, Cloner cl)
        {
            base.CopyState(source, cl);
            states = ((Animation)source).states.Select(s => s.Copy()).ToList();
        }
    }
}
