/*
 * Drives a distortion strength on a set of target objects over a show, hold and hide timeline.
 * SetTargets swaps their renderers to one shader. Each Update computes the current radius from
 * elapsed time and pushes it to the targets, along with this object's world matrix and its inverse
 * as globals. Destruction restores the targets to the other shader.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ArtWarpEffect : MonoBehaviour
{
	public bool autoDestory = true;
	public float durTime = 1.0f;
	public float showDurTime = 1.0f;
	public float HideDurTime = 1.0f;
	public float maxStrengthRadius = 5.0f;

	protected Shader newShader;
	protected Shader oldShader;
	protected float startTime;
	public float curStrengthRadius;
	protected List<GameObject> mTargets;

	// Use this for initialization
	protected virtual void Awake()
	{
		startTime = Time.time;
		newShader = Shader.Find("ZHH/shadowProject");
		oldShader = Shader.Find("Unlit/Texture");
	}

	private void OnDestroy()
	{
		// Whenever the effect is destroyed, including by its own timeline, ClearTargets puts the
		// targets' shader back.
		OnDestory();
	}

	protected virtual void OnDestory()
	{
		ClearTargets();
	}

	public virtual void ApplyShader(GameObject target)
	{
		Renderer[] renderers = target.GetComponentsInChildren<Renderer>();
		foreach (Renderer ren in renderers)
		{
			ren.material.shader = newShader;
			ren.material.SetColor("_Color", Color.white);
		}
	}

	public virtual void ClearShader(GameObject target)
	{
		Renderer[] renderers = target.GetComponentsInChildren<Renderer>();
		foreach (Renderer ren in renderers)
		{
			ren.material.shader = oldShader;
		}
	}

	public virtual void SetShaderStrengthRadius(GameObject target, float radius)
	{
		Renderer[] renderers = target.GetComponentsInChildren<Renderer>();
		foreach (Renderer ren in renderers)
		{
			///只有当材质换上新shader才可以设置
			if (ren.material.shader.name == newShader.name)
			{
				ren.material.SetVector("_StrengthRadius", new Vector3(radius, radius, radius));
			}
		}
	}

    ///支持批量,设置监听对象
    public void SetTargets(List<GameObject> targets)
	{
		ClearTargets();
		// The caller's list is kept by reference, so later changes to it change which objects get
		// updated and restored.
		mTargets = targets;
		foreach (GameObject target in mTargets)
		{
			ApplyShader(target);
		}
		SetStrengthRadius(curStrengthRadius);
	}
	///支持批量,清除监听对象
	public void ClearTargets()
	{
		if (mTargets == null)
			return;
		// A target destroyed before the effect has no renderers left to restore.
		foreach (GameObject target in mTargets)
		{
			if (target != null)
				ClearShader(target);
		}
		mTargets = null;
	}
	///支持批量,设置强度 0~5
	public void SetStrengthRadius(float radius)
	{
		if (mTargets == null)
			return;
		foreach (GameObject target in mTargets)
		{
			SetShaderStrengthRadius(target, radius);
		}
	}

	// Update is called once per frame
	protected virtual void Update()
	{	
		Shader.SetGlobalMatrix("vTransform", transform.localToWorldMatrix);
		Shader.SetGlobalMatrix("vInvTransform", transform.localToWorldMatrix.inverse);

		// With show 1, hold 1, hide 1 and max 5, the radius is 2.5 at 0.5 s, 5 from 1 to 2 s, and
		// 2.5 at 2.5 s. From 3 s the object is destroyed when autoDestory is set; otherwise the
		// last value stays.
		float deltaTime = Time.time - startTime;

		if (showDurTime + durTime + HideDurTime > 0)
		{
			if (deltaTime < showDurTime)
			{
				curStrengthRadius = Mathf.Lerp(0, maxStrengthRadius, deltaTime / showDurTime);
			}
			else if (deltaTime < (showDurTime + durTime))
			{
				curStrengthRadius = maxStrengthRadius;
			}
			else if (deltaTime < (showDurTime + durTime + HideDurTime))
			{
				curStrengthRadius = Mathf.Lerp(maxStrengthRadius, 0, (deltaTime - (showDurTime + durTime)) / HideDurTime);
			}
			else if (autoDestory) 
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		
		SetStrengthRadius(curStrengthRadius);
	}
}
