using UnityEngine;

/// <summary>
/// Base of a world entity (ActorE, the battle camera): its transform, visibility counter, shake,
/// body lookup and animation control.
/// </summary>
public class EntityE : MonoBehaviour
{
    protected Transform mTrans;
    protected VisibleE mVisible;
    [HideInInspector]
    public ShakeE shake;

    private AnimationState mAttackAnim;
    private float mPauseLeft;

    public virtual Vector3 position
    {
        get { return mTrans.position; }
        set { mTrans.position = value; }
    }

    protected virtual void Awake()
    {
        mTrans = transform;
        mVisible = GetComponent<VisibleE>();
        if (mVisible == null)
        {
            mVisible = gameObject.AddComponent<VisibleE>();
        }
        // The owner applies shakePosition itself (ActorE adds it to its local offset).
        shake = gameObject.AddComponent<ShakeE>();
    }

    protected virtual void Update()
    {
        // A hit pause holds every clip still until it runs out.
        if (mPauseLeft > 0)
        {
            mPauseLeft -= Time.deltaTime;
            if (mPauseLeft <= 0)
            {
                ResetAnimSpeed(0);
            }
        }
    }

    protected virtual void OnDestroy()
    {
    }

    /// <summary>
    /// A child anywhere below this entity by name, or null.
    /// </summary>
    public Transform Find(string name)
    {
        Transform t = mVisible != null ? mVisible.GetChildByName(name) : null;
        return t != null ? t : Util.FindChildByName(mTrans, name);
    }

    /// <summary>
    /// The named body part, or this transform when the name is null or unknown.
    /// </summary>
    public virtual Transform TryGetBody(string name)
    {
        Transform t = name == null ? null : Find(name);
        return t != null ? t : mTrans;
    }

    /// <summary>
    /// Where the health bar and buff icons sit: the model root.
    /// </summary>
    public Transform GetHpPart()
    {
        return mTrans;
    }

    Animation GetAnimation()
    {
        return GetComponentInChildren<Animation>();
    }

    /// <summary>
    /// Plays the clips named in anims (',' separated) one after another, the first cross-faded in
    /// over fade seconds, all at the given speed.
    /// </summary>
    public void PlayAnim(string anims, float fade, float speed = 1f)
    {
        Animation anim = GetAnimation();
        if (anim == null || string.IsNullOrEmpty(anims))
            return;
        string[] names = anims.Split(',');
        for (int i = 0; i < names.Length; i++)
        {
            string name = names[i].Trim();
            AnimationState state = anim[name];
            if (state == null)
                continue;
            state.speed = speed;
            if (i == 0)
                anim.CrossFade(name, fade);
            else
                anim.CrossFadeQueued(name, fade);
            mAttackAnim = state;
        }
    }

    public void StopAnim()
    {
        Animation anim = GetAnimation();
        if (anim != null)
            anim.Stop();
    }

    /// <summary>
    /// Freezes every clip for the given seconds (the hit pause of a skill step).
    /// </summary>
    public void Pause(float time)
    {
        if (time <= 0)
            return;
        Animation anim = GetAnimation();
        if (anim != null)
        {
            foreach (AnimationState state in anim)
                state.speed = 0f;
        }
        mPauseLeft = time;
    }

    /// <summary>
    /// Ends a pause: every clip plays at speed 1 again, after delay seconds.
    /// </summary>
    public void ResetAnimSpeed(float delay)
    {
        if (delay > 0)
        {
            mPauseLeft = delay;
            return;
        }
        mPauseLeft = 0;
        Animation anim = GetAnimation();
        if (anim != null)
        {
            foreach (AnimationState state in anim)
                state.speed = 1f;
        }
    }

    /// <summary>
    /// The last clip started by PlayAnim (the skill's attack), or null.
    /// </summary>
    public AnimationState GetAttackAnim()
    {
        return mAttackAnim;
    }
}
