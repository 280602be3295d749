using UnityEngine;

/// <summary>
/// Plays the game's sounds: audioMgr carries the music (Play), a second source the short clips
/// (PlayClip). Clips are loaded by name.
/// </summary>
public class AudioManager : MonoBehaviour
{
    private static AudioManager mInstance;
    public static AudioManager instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject("AudioManager");
                DontDestroyOnLoad(go);
                mInstance = go.AddComponent<AudioManager>();
            }
            return mInstance;
        }
    }

    public AudioSource audioMgr;
    public AudioSource clipSource;

    void Awake()
    {
        audioMgr = gameObject.AddComponent<AudioSource>();
        audioMgr.loop = true;
        clipSource = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Music: loops until another piece is played. Nothing restarts when it already plays.
    /// </summary>
    public void Play(string name)
    {
        AudioClip clip = Assets.Load(name, typeof(AudioClip), null) as AudioClip;
        if (audioMgr.clip == clip && audioMgr.isPlaying)
            return;
        audioMgr.clip = clip;
        audioMgr.Play();
    }

    public void PlayClip(string name)
    {
        clipSource.clip = Assets.Load(name, typeof(AudioClip), null) as AudioClip;
        clipSource.Play();
    }
}
