using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An effect placed on a body part: bound effects follow it, the others are only placed there.
/// It may face the camera, and it hands the heroes it concerns to its warp effects.
/// </summary>
public class ParticleFollow : ParticlesCtrl
{
    public Transform targetTransform;
    public Vector3 offset;
    public Vector3 angle;
    public bool updateRotate = true;
    public bool faceToCamera;
    public float faceToCameraDistance;
    private Vector3 mBasePosition;

    void Awake()
    {
        // The asset's own offset is kept on top of the one given, until ClearBasePostion.
        mBasePosition = transform.localPosition;
    }

    public void SetTarget(Transform target, Vector3 offset, bool binding)
    {
        SetTarget(target, offset, Vector3.zero, binding);
    }

    /// <summary>
    /// As above, turned by angleY degrees about up.
    /// </summary>
    public void SetTarget(Transform target, Vector3 offset, bool binding, float angleY)
    {
        SetTarget(target, offset, new Vector3(0f, angleY, 0f), binding);
    }

    public void SetTarget(Transform target, Vector3 offset, Vector3 angle, bool binding)
    {
        this.offset = offset;
        this.angle = angle;
        targetTransform = target;
        Follow();
        if (!binding)
            targetTransform = null;
    }

    public void ClearBasePostion()
    {
        mBasePosition = Vector3.zero;
        Follow();
    }

    public void SetEffectTargets(List<FightHero> heros)
    {
        List<GameObject> targets = new List<GameObject>();
        foreach (FightHero hero in heros)
        {
            if (hero.actor != null)
                targets.Add(hero.actor.gameObject);
        }
        foreach (ArtWarpEffect warp in GetComponentsInChildren<ArtWarpEffect>())
            warp.SetTargets(targets);
    }

    void Follow()
    {
        if (targetTransform == null)
            return;
        transform.position = targetTransform.TransformPoint(offset + mBasePosition);
        if (updateRotate)
            transform.rotation = targetTransform.rotation * Quaternion.Euler(angle);
    }

    void LateUpdate()
    {
        Follow();
        Camera cam = Camera.main;
        if (faceToCamera && cam != null)
        {
            transform.rotation = cam.transform.rotation;
            transform.position -= cam.transform.forward * faceToCameraDistance;
        }
    }
}
