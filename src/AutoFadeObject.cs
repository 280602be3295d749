using UnityEngine;

/// <summary>
/// A baked after-image: its renderers take color and fade to transparent over durTime, then the
/// object is destroyed.
/// </summary>
public class AutoFadeObject : MonoBehaviour
{
    public Color color = Color.white;
    public float durTime = 1f;
    private float mTime;

    void Update()
    {
        mTime += Time.deltaTime;
        Color c = color;
        c.a = color.a * Mathf.Clamp01(1f - mTime / durTime);
        foreach (Renderer r in GetComponentsInChildren<Renderer>())
        {
            if (r.material != null)
                r.material.color = c;
        }
        if (mTime >= durTime)
            Destroy(gameObject);
    }
}
