/*
 * Shows a full-screen texture through one lazily created camera that persists across scene loads,
 * and fades that texture's alpha over real time. Fade only records start and target alpha,
 * duration and start time. Update applies the fade each frame, then sets the target alpha, stops
 * and calls the callback once the duration has passed. Every frame it also stretches the texture's
 * pixel inset to keep a 2272:1536 aspect.
 */
using UnityEngine;
using System;

public class CameraFade : MonoBehaviour
{
    private static CameraFade msCamFade;

    public static CameraFade Instance
    {
        get
        {
            if (msCamFade == null)
            {
                // The first access loads the prefab and activates it; later accesses return the
                // same object.
                msCamFade = Util.CreateInstance<CameraFade>("Prefabs/Camera/FadeCamera");
                msCamFade.gameObject.SetActive(true);
            }
            return msCamFade;
        }
    }

    Camera mCamera;
    GUITexture mTexture;
    bool mIsInited;

    float mDurationTime;
    float mStartTime;

    float mStartAlpha;
    float mTargetAlpha;

    bool mRunning;
    float baseDepth;

    private Action finishEvt;

	Texture blackTexture;
	void Awake()
	{
		mCamera = camera;
		mTexture = guiTexture;
        baseDepth = camera.depth;
		blackTexture = iTween.CameraTexture(Color.black);
		mTexture.color = new Color(0.5f, 0.5f, 0.5f, 0);
		SetTexture(null);

        UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}


    public bool isRunning
    {
        get { return mRunning; }
    }

	void OnDestroy()
	{
		UnityEngine.Object.Destroy(blackTexture);
	}

    public void SetRandomTexture()
    {
        // Random.Range with ints excludes the upper bound, so this picks load1 or load2.
        SetTexture("AssetFiles/load/load" + UnityEngine.Random.Range(1, 3));
    }

    public void SetDepth(int i)
    {
        camera.depth = i;
    }

    public void ClearDepth()
    {
        camera.depth = baseDepth;
    }

    public bool IsUseBlackTexture()
    {
        return mTexture.texture == blackTexture; 
    }

	public void SetTexture(string path)
	{
		// Only loaded assets are unloaded; the generated black texture is kept until OnDestroy.
		if (mTexture.texture != null && mTexture.texture != blackTexture)
		{
			Resources.UnloadAsset(mTexture.texture);
		}

        mTexture.texture = path == null ? blackTexture : Assets.Load(path) as Texture;
	}

	public void SetAlpha(float alpha)
	{
        // Alpha is halved, so SetAlpha(1) stores 0.5; the camera is turned off whenever the result
        // is zero.
        mTexture.color = new Color(0.5f, 0.5f, 0.5f, alpha / 2);
        mCamera.enabled = mTexture.color.a > 0;
	}

    public bool IsEnable()
    {
        return mCamera.enabled;
    }

	public void Clear()
	{
		Stop();
		SetAlpha(0);
	}

    public void Fade(float startAlpha, float targetAlpha, float durationTime, Action resultFun = null)
    {
        mStartAlpha = startAlpha;
        mTargetAlpha = targetAlpha;
        mDurationTime = durationTime;
        mStartTime = RealTime.time;
        finishEvt = resultFun;
        mRunning = true;
	}

    public void Stop()
	{
		mRunning = false;
	}

	void Update()
	{
        // For 1920x1080 this gives 1080 - 1298 = -218, so the inset grows the height by 218 and
        // shifts it down 109.
        float overflowWidth = -(Screen.width / 2272f * 1536 - Screen.height);//正数x轴溢出，负数y轴溢出
        if (overflowWidth < 0)
        {
            mTexture.pixelInset = new Rect(0, overflowWidth / 2, 0, -overflowWidth);
        }
        else
        {
            // For 1024x768 this gives 1024 - 1136 = -112, widening the texture by 112 and shifting
            // it left 56.
            float overflowHeight = -(Screen.height * 2272f / 1536 - Screen.width);//正数x轴溢出，负数y轴溢出
            mTexture.pixelInset = new Rect(overflowHeight / 2, 0, -overflowHeight, 0);
        }
        

		if (mRunning)
		{
            float t = RealTime.time - mStartTime;

            // The comparison is strict, so with a zero duration the target is applied on the first
            // frame in which any time has passed.
            if (t > mDurationTime)
			{
				SetAlpha(mTargetAlpha);
				Stop();
                if (finishEvt != null)
                {
                    finishEvt();
                }
			}
			else
			{
				SetAlpha(Mathf.Lerp(mStartAlpha, mTargetAlpha, t / mDurationTime));
			}
		}
	}

}
