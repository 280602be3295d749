// Stand-in for Unity's UnityEngine audio types: no sound is made; they hold what is set on them and a
// clip "plays" for its length in game time.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public sealed class AudioSource : Behaviour
    {
        float playTime;
        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; playTime = 0f; }
        public void Stop() { isPlaying = false; }
        internal override bool HasEngineUpdate { get { return true; } }
        internal override void EngineUpdate()
        {
            if (!isPlaying || loop) return;
            playTime += Time.deltaTime;
            if (clip == null || playTime >= clip.length) isPlaying = false;
        }
    }
}
