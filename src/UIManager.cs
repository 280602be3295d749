using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The screen stack. Open puts a screen on top of UIBaseList; the screen in front (the top one, and
/// the screens under a top IModal down to the first other screen) is shown, the ones behind it are
/// switched off and switched on again (OnEnable) when they come to the front. MainUI stays shown
/// under an IPushPanel, whose titleStr it shows. IModal screens sit over the shared mask and
/// IForward screens on the Forward layer. The int arguments of CloseBack, CloseToMain and
/// ReOpenForward count the screens that stay on the stack; UI_ID.HOME_UI is the home screen's.
/// The UI root is made by Init, which Main calls at start; Open and CreateMaskLayer call it too.
/// </summary>
public static class UIManager
{
	public static class UI_ID
	{
		/// <summary>
		/// Stack size with only the home screen (MainUI, the first screen) left.
		/// </summary>
		public const int HOME_UI = 1;
	}

	/// <summary>
	/// UI height in root units: the root is scaled by 2 / 640, as TopUIPop (1/320) and RpcWaitIcon
	/// (x320) assume.
	/// </summary>
	public const int MANUAL_HEIGHT = 640;
	/// <summary>
	/// Length of the open animation in seconds.
	/// </summary>
	public const float ANIM_TIME = 0.3f;
	/// <summary>
	/// Alpha of the shared mask; SetMaskLayerAlpha changes it and ResetMaskLayerAlpha restores it.
	/// </summary>
	public const float MASK_ALPHA = 0.5f;

	/// <summary>
	/// Open screens, the front one at [Count - 1].
	/// </summary>
	public static List<UIBase> UIBaseList = new List<UIBase>();
	/// <summary>
	/// While set, Open plays no open animation and MainUI switches its navigation without one;
	/// the caller sets it around one Open and clears it again.
	/// </summary>
	public static bool skipAnim = false;

	public static GameObject UIRoot;
	public static GameObject Root;
	public static GameObject Forward;
	public static GameObject RootCamera;
	public static GameObject ForwardCamera;

	private static Transform maskLayer;
	private static bool uiInput = true;
	private static bool rpcInput = true;
	private static bool guideInput = true;
	private static bool hidden = false;

	/// <summary>
	/// Makes the UI root once: UIRoot holds Root (layer UI) and Forward (layer UIForward), each with
	/// its UI camera, and the shared mask.
	/// </summary>
	public static void Init()
	{
		if (UIRoot != null)
		{
			return;
		}
		UIBaseList.Clear();
		hidden = false;
		UIRoot = new GameObject("UIRoot");
		UIRoot.transform.localScale = Vector3.one * (2f / MANUAL_HEIGHT);
		Object.DontDestroyOnLoad(UIRoot);
		Root = CreateLayer("Root", "UI", 0f, out RootCamera);
		Forward = CreateLayer("Forward", "UIForward", 1f, out ForwardCamera);
		ApplyInput();
		maskLayer = CreateMaskLayer();
		maskLayer.gameObject.SetActive(false);
	}

	private static GameObject CreateLayer(string name, string layerName, float cameraDepth, out GameObject camera)
	{
		GameObject go = NGUITools.AddChild(UIRoot);
		go.name = name;
		go.layer = LayerMask.NameToLayer(layerName);
		camera = NGUITools.AddChild(go);
		camera.name = "Camera";
		AddCamera(camera, cameraDepth);
		return go;
	}

	/// <summary>
	/// Puts on go an orthographic UI camera at depth that sees and takes taps on go's layer only.
	/// </summary>
	public static void AddCamera(GameObject go, float depth)
	{
		Camera cam = go.AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = 1f;
		cam.depth = depth;
		cam.cullingMask = 1 << go.layer;
		go.AddComponent<UICamera>();
	}

	/// <summary>
	/// Creates T on a new object named after it, under Root (Forward for IForward). The screen is
	/// on the stack before its Initialite runs (screens it opens there go above it), and it is
	/// initialised when Open returns. The open animation starts a frame later, so openHitPoint may
	/// be set after Open.
	/// </summary>
	public static T Open<T>() where T : UIBase
	{
		Init();
		bool anim = !skipAnim && !typeof(ITransitionNone).IsAssignableFrom(typeof(T));
		GameObject parent = typeof(IForward).IsAssignableFrom(typeof(T)) ? Forward : Root;
		GameObject go = NGUITools.AddChild(parent);
		go.name = typeof(T).Name;
		go.SetActive(false);
		T ui = go.AddComponent<T>();
		ui.animEndTime = anim ? RealTime.time + RealTime.deltaTime + ANIM_TIME : 0f;
		UIBaseList.Add(ui);
		go.SetActive(true);
		if (anim && go.activeInHierarchy)
		{
			ui.StartCoroutine(OpenAnim(ui));
		}
		Refresh(anim);
		return ui;
	}

	private static IEnumerator OpenAnim(UIBase ui)
	{
		yield return null;
		if (ui.useAlphaAnim)
		{
			ui.panel.alpha = 0f;
			TweenAlpha.Begin(ui.gameObject, ANIM_TIME, 1f);
		}
		else
		{
			Transform t = ui.transform;
			Vector3 rest = t.localPosition;
			Vector3 scale = t.localScale;
			t.position = ui.openHitPoint;
			t.localScale = scale * 0.01f;
			TweenPosition.Begin(ui.gameObject, ANIM_TIME, rest);
			TweenScale.Begin(ui.gameObject, ANIM_TIME, scale);
		}
	}

	/// <summary>
	/// Waits until no open screen is still playing its open animation.
	/// </summary>
	public static IEnumerator WaitForUIAnim()
	{
		while (IsAnimating())
		{
			yield return null;
		}
	}

	private static bool IsAnimating()
	{
		foreach (UIBase ui in UIBaseList)
		{
			if (ui != null && RealTime.time < ui.animEndTime)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The front-most open T, or null.
	/// </summary>
	public static T Get<T>() where T : UIBase
	{
		for (int i = UIBaseList.Count - 1; i >= 0; i--)
		{
			T ui = UIBaseList[i] as T;
			if (ui != null)
			{
				return ui;
			}
		}
		return null;
	}

	public static UIBase GetLastPanel()
	{
		return UIBaseList.Count > 0 ? UIBaseList[UIBaseList.Count - 1] : null;
	}

	public static void Close(UIBase ui)
	{
		Close(ui, true, true);
	}

	/// <summary>
	/// Takes ui off the stack and destroys it (Terminate runs at the end of the frame). refresh
	/// brings forward what it uncovers (screen, mask, MainUI's title and navigation); anim
	/// animates MainUI's navigation change.
	/// </summary>
	public static void Close(UIBase ui, bool refresh, bool anim)
	{
		UIBaseList.Remove(ui);
		Object.Destroy(ui.gameObject);
		if (refresh)
		{
			Refresh(anim);
		}
	}

	/// <summary>
	/// Closes the front-most open T, if any.
	/// </summary>
	public static void Close<T>() where T : UIBase
	{
		T ui = Get<T>();
		if (ui != null)
		{
			Close(ui);
		}
	}

	/// <summary>
	/// Closes every screen, MainUI too unless keepMain; refresh and anim as in Close.
	/// </summary>
	public static void CloseAll(bool keepMain, bool refresh, bool anim)
	{
		for (int i = UIBaseList.Count - 1; i >= 0; i--)
		{
			UIBase ui = UIBaseList[i];
			if (keepMain && ui is MainUI)
			{
				continue;
			}
			Remove(i);
		}
		if (refresh)
		{
			Refresh(anim);
		}
	}

	/// <summary>
	/// Closes the screens above the home screen.
	/// </summary>
	public static void CloseToMain()
	{
		CloseToMain(UI_ID.HOME_UI);
	}

	public static void CloseToMain(int count)
	{
		CloseBack(count);
	}

	/// <summary>
	/// Closes screens from the front until count are left.
	/// </summary>
	public static void CloseBack(int count)
	{
		while (UIBaseList.Count > count)
		{
			Remove(UIBaseList.Count - 1);
		}
		Refresh(true);
	}

	/// <summary>
	/// Closes screens from the front until count are left and opens the front one again: it is
	/// switched off and on, so its OnEnable refreshes it.
	/// </summary>
	public static void ReOpenForward(int count)
	{
		while (UIBaseList.Count > count)
		{
			Remove(UIBaseList.Count - 1);
		}
		UIBase front = GetLastPanel();
		if (front != null)
		{
			front.gameObject.SetActive(false);
		}
		Refresh(true);
	}

	/// <summary>
	/// Closes the screen under the front one, so going back from the front screen skips it.
	/// </summary>
	public static void RemoveBefore()
	{
		if (UIBaseList.Count < 2)
		{
			return;
		}
		Remove(UIBaseList.Count - 2);
		Refresh(true);
	}

	private static void Remove(int index)
	{
		UIBase ui = UIBaseList[index];
		UIBaseList.RemoveAt(index);
		if (ui != null)
		{
			Object.Destroy(ui.gameObject);
		}
	}

	/// <summary>
	/// Switches every screen off until ShowAll.
	/// </summary>
	public static void HideAll()
	{
		hidden = true;
		Refresh(false);
	}

	public static void ShowAll()
	{
		hidden = false;
		Refresh(false);
	}

	/// <summary>
	/// Shows the screens in front and switches off the ones behind, puts the shared mask under
	/// the front-most IModal, and updates MainUI for the screen in front.
	/// </summary>
	private static void Refresh(bool anim)
	{
		UIBaseList.RemoveAll(u => u == null);
		UIBase page = null;
		UIBase modal = null;
		for (int i = UIBaseList.Count - 1; i >= 0; i--)
		{
			UIBase ui = UIBaseList[i];
			bool show = !hidden && (page == null || ui is MainUI && page is IPushPanel);
			if (show && modal == null && ui is IModal)
			{
				modal = ui;
			}
			if (page == null && !(ui is IModal))
			{
				page = ui;
			}
			if (ui.gameObject.activeSelf != show)
			{
				ui.gameObject.SetActive(show);
			}
		}
		if (maskLayer != null)
		{
			if (modal != null)
			{
				maskLayer.parent = modal.transform.parent;
				maskLayer.localPosition = Vector3.zero;
				maskLayer.localScale = Vector3.one;
				NGUITools.SetLayer(maskLayer.gameObject, modal.gameObject.layer);
				maskLayer.GetComponent<UIPanel>().depth = modal.depth - 1;
			}
			maskLayer.gameObject.SetActive(modal != null);
		}
		MainUI main = MainUI.instance;
		if (hidden || main == null || page == null)
		{
			return;
		}
		if (page is IPushPanel)
		{
			if (page.titleStr != null)
			{
				main.SetTitle(Localization.Get(page.titleStr));
			}
			if (main.active)
			{
				main.ToggleNavigate(true, anim);
			}
		}
		else if (page == main && !main.active)
		{
			main.ToggleNavigate(false, anim);
		}
	}

	/// <summary>
	/// A new full-screen mask under Root: UITexture, UIPanel and a BoxCollider, so it takes the
	/// taps meant for what lies under it. The caller owns it.
	/// </summary>
	public static Transform CreateMaskLayer()
	{
		Init();
		GameObject go = NGUITools.AddChild(Root);
		go.name = "MaskLayer";
		go.AddComponent<UIPanel>();
		UITexture texture = go.AddComponent<UITexture>();
		texture.color = new Color(0f, 0f, 0f, MASK_ALPHA);
		texture.width = Mathf.CeilToInt((float)MANUAL_HEIGHT * Screen.width / Screen.height);
		texture.height = MANUAL_HEIGHT;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(texture.width, texture.height, 0f);
		return go.transform;
	}

	/// <summary>
	/// Sets the alpha of the shared mask (help windows darken it while they are open).
	/// </summary>
	public static void SetMaskLayerAlpha(float alpha)
	{
		Init();
		maskLayer.GetComponent<UITexture>().alpha = alpha;
	}

	public static void ResetMaskLayerAlpha()
	{
		SetMaskLayerAlpha(MASK_ALPHA);
	}

	/// <summary>
	/// The three toggles turn RootCamera's input off for their own reason (screen animations, a
	/// pending request, the guide); it is on while none of them holds it off. ForwardCamera keeps
	/// taking taps, so popups on it still answer.
	/// </summary>
	public static void ToggleUICamera(bool v)
	{
		uiInput = v;
		ApplyInput();
	}

	public static void ToggleRpcCamera(bool v)
	{
		rpcInput = v;
		ApplyInput();
	}

	public static void ToggleGuideCamera(bool v)
	{
		guideInput = v;
		ApplyInput();
	}

	private static void ApplyInput()
	{
		bool on = uiInput && rpcInput && guideInput;
		if (RootCamera != null)
		{
			RootCamera.GetComponent<UICamera>().enabled = on;
		}
	}
}
