using UnityEngine;

/// <summary>
/// The blob shadow under a model, of the given type, sized by SetScale and kept under its target's
/// feet.
/// </summary>
public class HeroShadow : MonoBehaviour
{
    public const string ASSET_ID = "Prefabs/Shadow/Shadow";
    public int type;
    private Transform mTarget;

    public static HeroShadow Begin(Transform parent, int type)
    {
        GameObject go = Assets.Load(ASSET_ID) as GameObject;
        go = go != null ? (GameObject)Object.Instantiate(go) : new GameObject(ASSET_ID);
        go.name = "Shadow";
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        HeroShadow shadow = go.AddComponent<HeroShadow>();
        shadow.type = type;
        return shadow;
    }

    public void SetScale(int scale)
    {
        transform.localScale = Vector3.one * scale;
    }

    public void SetTarget(Transform target)
    {
        mTarget = target;
    }

    void LateUpdate()
    {
        if (mTarget != null)
        {
            Vector3 p = mTarget.position;
            transform.position = new Vector3(p.x, transform.position.y, p.z);
        }
    }
}
