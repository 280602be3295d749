using UnityEngine;

/// <summary>
/// The element glow on a caster while it starts a skill: StartAnim lights it in the skill's element
/// for the given seconds, StopAnim puts it out.
/// </summary>
public class UseSkillEffectE : MonoBehaviour
{
    public int element;
    public bool isPlaying;
    private float mLeft;

    public void StartAnim(int element, float dur)
    {
        this.element = element;
        mLeft = dur;
        isPlaying = true;
    }

    public void StopAnim()
    {
        mLeft = 0;
        isPlaying = false;
    }

    void Update()
    {
        if (isPlaying)
        {
            mLeft -= Time.deltaTime;
            if (mLeft <= 0)
                StopAnim();
        }
    }
}
