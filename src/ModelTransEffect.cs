using UnityEngine;

/// <summary>
/// The stream that carries a consumed hero into the new one when heroes are combined: it runs from
/// source to target. HeroShowerUI fades the sources out over 0.5 s and shows the result 1 s later,
/// so the stream takes those 1.5 s; the caller destroys it.
/// </summary>
public class ModelTransEffect : MonoBehaviour
{
    public const float DUR_TIME = 1.5f;
    public GameObject source;
    public GameObject target;
    private float mTime = -1f;

    public static ModelTransEffect Begin()
    {
        return new GameObject("ModelTransEffect").AddComponent<ModelTransEffect>();
    }

    public void StartAnim()
    {
        mTime = 0f;
        transform.position = source.transform.position;
    }

    void Update()
    {
        if (mTime < 0 || source == null || target == null)
            return;
        mTime += Time.deltaTime;
        transform.position = Vector3.Lerp(source.transform.position, target.transform.position, Mathf.Clamp01(mTime / DUR_TIME));
    }
}
