using UnityEngine;

/// <summary>
/// An effect object made from an effect asset. Play(dur) plays it for dur seconds and then removes
/// it; a negative dur plays until Destory; 0 plays it once, until its particle systems stop.
/// </summary>
public class ParticlesCtrl : MonoBehaviour
{
    public string assetId;
    public Color color = Color.white;
    public float alpha = 1f;
    protected float mLeft = -1f;
    protected bool mOnce;

    /// <summary>
    /// Puts the effect under a UI node (the UI root when null), on that node's layer.
    /// </summary>
    public void AddToUI(Transform parent)
    {
        if (parent == null && UIManager.Root != null)
            parent = UIManager.Root.transform;
        AddTo(parent);
        if (parent != null)
            SetLayer(parent.gameObject.layer);
    }

    public void AddTo(Transform parent)
    {
        transform.parent = parent;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }

    public void Play()
    {
        Play(-1f);
    }

    public virtual void Play(float dur)
    {
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
            ps.Play(true);
        mLeft = dur;
        mOnce = dur == 0;
    }

    /// <summary>
    /// Plays until the owner removes it.
    /// </summary>
    public void PlayAuto()
    {
        Play(-1f);
    }

    public void Clear()
    {
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
            ps.Stop();
    }

    public void SetColor(Color c)
    {
        color = c;
        ApplyColor();
    }

    public void Fade(float a)
    {
        alpha = a;
        ApplyColor();
    }

    void ApplyColor()
    {
        Color c = color;
        c.a = color.a * alpha;
        foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
        {
            if (r.material != null)
                r.material.color = c;
        }
    }

    /// <summary>
    /// Turns the effect about the screen axis (a ring effect that points along its ring).
    /// </summary>
    public void SetRotate(float angle)
    {
        transform.localRotation = Quaternion.AngleAxis(angle, Vector3.back);
    }

    public void SetLayer(int layer)
    {
        NGUITools.SetLayer(gameObject, layer);
    }

    public void Scale(float scale)
    {
        transform.localScale = Vector3.one * scale;
    }

    public void Destory(float delay)
    {
        Destroy(gameObject, delay);
    }

    protected virtual void Update()
    {
        if (mOnce)
        {
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
            {
                if (ps.isPlaying)
                    return;
            }
            mOnce = false;
            Destroy(gameObject);
        }
        else if (mLeft > 0)
        {
            mLeft -= Time.deltaTime;
            if (mLeft <= 0)
                Destroy(gameObject);
        }
    }
}
