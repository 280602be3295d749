/*
 * Leaves static copies of an animated model behind it, either on a timer or once through
 * CreateOneMesh. Each time, it samples the pose and copies each mesh renderer into a new object at
 * that renderer's position and rotation. Each copy gets an AutoFadeObject with the set colour and
 * duration.
 */
using UnityEngine;

public class AfterImage : MonoBehaviour
{
	public Color color = Color.white;
	public float durTime = 1.0f;
	public float loopTime = 0.25f;
	public float speed = 1.0f;


	float mTime;
	bool mFirstStart;

	public Animation mAnim;
	public Renderer[] renderers;
	public static AfterImage Begin(GameObject go)
	{	
		return go.AddComponent<AfterImage>();
	}
	///一次性生成
	public static void CreateOneMesh(GameObject go, float durTime, Color color)
	{	
		// AddComponent runs Awake on an active object, which fills renderers before the bake; the
		// component is then destroyed so only this one set of copies is made here.
		AfterImage img = Begin(go);
		img.bakeOneMesh(durTime, color);
		GameObject.Destroy(img);
	}

	void Awake()
	{
		mAnim = gameObject.GetComponentInChildren<Animation>();
		renderers = gameObject.GetComponentsInChildren<Renderer>();
	}

	void OnEnable()
	{
		mTime = loopTime;
		mFirstStart = true;
	}

	// Update is called once per frame
	void Update()
	{
		mTime += Time.deltaTime * speed;
		if (mTime > loopTime)
		{
			// The first pass only clears the flag and leaves mTime above loopTime, so the first
			// copy comes one frame later; with loopTime 0.25, 0.266 clears the flag, then 0.282
			// bakes and leaves 0.032.
			if (mFirstStart)
				mFirstStart = false;
			else
			{
				bakeOneMesh(durTime, color);
				mTime -= loopTime;
			}

		}
	}
	public void bakeOneMesh(float durTime, Color color)
	{
		///通过动画获取当前模型状态
		if (mAnim != null)
		{
			mAnim.Sample();
		}

		int len = renderers.Length;
		for (int i = 0; i < len; i++)
		{
			string name = string.Format("child{0}", i);
			Renderer ren = renderers[i];
			Mesh bakeMesh;
			if (ren is SkinnedMeshRenderer)
			{
				SkinnedMeshRenderer smRender = ren as SkinnedMeshRenderer;
				bakeMesh = new Mesh();
				smRender.BakeMesh(bakeMesh);
			}
			else if (ren is MeshRenderer)
			{
				MeshFilter mf = ren.GetComponent<MeshFilter>();
				if (mf == null || mf.mesh == null)
					continue;
				bakeMesh = mf.sharedMesh;
			}
			else
			{
				continue;
			}

			GameObject go = new GameObject(name);
			go.transform.position = ren.transform.position;
			go.transform.rotation = ren.transform.rotation;

			MeshFilter mft = go.AddComponent<MeshFilter>();
			mft.sharedMesh = bakeMesh;
			MeshRenderer mr = go.AddComponent<MeshRenderer>();
			mr.sharedMaterials = ren.sharedMaterials;
			
            // Reading material makes a per-object material copy, so the source renderer's shared
            // materials keep their shader.
            mr.material.shader = Shader.Find("Mobhero/SoildColor");
			AutoFadeObject af = go.AddComponent<AutoFadeObject>();
			af.color = color;
			af.durTime = durTime;
		}
	}
}
