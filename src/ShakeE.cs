using UnityEngine;

/// <summary>
/// Shakes an object: a random offset inside shakeVector times the strength, renewed every step
/// seconds and fading to zero over the duration. With changePosition the offset is applied to the
/// local position; otherwise the owner reads shakePosition (ActorE does).
/// </summary>
public class ShakeE : MonoBehaviour
{
    public Vector3 shakeVector = Vector3.one;
    public bool changePosition;
    public Vector3 shakePosition = Vector3.zero;

    private float mDuration;
    private float mLeft;
    private float mStrength;
    private float mStep;
    private float mNextStep;
    private Vector3 mBasePosition;

    /// <summary>
    /// times and the last argument are kept by callers' data but do not change the motion here.
    /// </summary>
    public void StartShake(int times, float duration, float strength, float step, int mode = 0)
    {
        if (changePosition && mLeft <= 0)
        {
            mBasePosition = transform.localPosition;
        }
        mDuration = duration;
        mLeft = duration;
        mStrength = strength;
        mStep = step;
        mNextStep = 0;
    }

    void Update()
    {
        if (mLeft <= 0)
            return;
        mLeft -= Time.deltaTime;
        mNextStep -= Time.deltaTime;
        if (mLeft <= 0)
        {
            shakePosition = Vector3.zero;
        }
        else if (mNextStep <= 0)
        {
            mNextStep = mStep;
            Vector3 r = Random.insideUnitSphere;
            shakePosition = new Vector3(r.x * shakeVector.x, r.y * shakeVector.y, r.z * shakeVector.z) * mStrength * (mLeft / mDuration);
        }
        if (changePosition)
        {
            transform.localPosition = mBasePosition + shakePosition;
        }
    }
}
