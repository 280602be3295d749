using UnityEngine;

/// <summary>
/// A breakable scene building that shakes when a hit or a passing actor reaches it. It keeps the
/// last hit and shakes for dur times durMuit seconds (slow-shaking objects have durMuit 2).
/// </summary>
public class Glass : MonoBehaviour
{
    public float durMuit = 1f;
    public Vector3 shakeSource;
    public float shakeStrength;
    public float shakeLeft;

    public void StartShake(Vector3 source, float strength, float dur = 1f)
    {
        shakeSource = source;
        shakeStrength = strength;
        shakeLeft = dur * durMuit;
    }

    void Update()
    {
        if (shakeLeft > 0)
            shakeLeft -= Time.deltaTime;
    }
}
