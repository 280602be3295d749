using UnityEngine;

/// <summary>
/// Makes effect objects from effect assets (a blank object where the art is missing). active says
/// whether the new effect starts active; callers that place it first turn it on themselves.
/// </summary>
public class ParticleObjMgr
{
    private static ParticleObjMgr mInstance;
    public static ParticleObjMgr Instance
    {
        get
        {
            if (mInstance == null)
                mInstance = new ParticleObjMgr();
            return mInstance;
        }
    }

    public ParticlesCtrl CreateParticleCtrl(string assetId, bool active = false)
    {
        return Create<ParticlesCtrl>(assetId, active);
    }

    public ParticleFollow CreateParticleFollow(string assetId, bool active = false)
    {
        return Create<ParticleFollow>(assetId, active);
    }

    T Create<T>(string assetId, bool active) where T : ParticlesCtrl
    {
        if (string.IsNullOrEmpty(assetId))
            return null;
        GameObject prefab = Assets.Load(assetId) as GameObject;
        GameObject go = prefab != null ? (GameObject)Object.Instantiate(prefab) : new GameObject(assetId);
        T ctrl = go.AddComponent<T>();
        ctrl.assetId = assetId;
        go.SetActive(active);
        return ctrl;
    }
}
