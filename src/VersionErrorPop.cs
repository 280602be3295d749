/*
 * Shows a modal error popup on the UITop layer with a single OK button and, for error types 1 to
 * 3, stops coroutines on Main and CoroutineUtil and quits the application when it is clicked.
 */
using UnityEngine;
using System.Collections;

public class VersionErrorPop : MonoBehaviour {
	private static GameObject popPanel;
	private static PopUpUI popup;
	/// <summary>
	/// Type of the latest popup, read by clickHandler; one shared value for all popups.
	/// </summary>
	private static int errorType=0;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnDestory (){
		
	}
	
	
	/// <summary>
	/// The RpcVersionError panel is created once under Main.instance at 1/320 scale and reused;
	/// each call adds another PopUpUI component and another click handler to it, then disables the
	/// component after setup.
	/// </summary>
	public static PopUpUI showVersionError(string str,int type){
		errorType = type;
		GameObject popUI = null;
		if(popPanel == null){
			popPanel = NGUITools.AddChild(Main.instance.gameObject,Assets.Load("Prefabs/Gui/RpcVersionError") as GameObject);
			popPanel.transform.localScale = Vector3.one * 1f / 320f;
		}

		UIPanel panel = popPanel.GetComponent<UIPanel>();
		
	
		popUI = panel.gameObject;
		popUI.SetActive(false);
		PopUpUI popUp = popUI.AddComponent<PopUpUI>();
		popUI.SetActive(true);
		
		UIEventListener.Get(popUp.btnOK.gameObject).onClick += clickHandler;
		popUp.SetPopUI(TYPE.DIRECT_OK_ONLY,str,null,null, null, null);
		
		NGUITools.SetLayer(popPanel,LayerMask.NameToLayer("UITop"));	
		
		popUp.enabled = false;
		
		popup = popUp;
		
		return popUp;
	}
	
	/// <summary>
	/// Waits frame by frame until the returned PopUpUI is destroyed, which Unity's == then reports
	/// as null.
	/// </summary>
	public static IEnumerator ShowAndWait(string str,int type = 0){
		PopUpUI popup = showVersionError(str,type);
		while(popup!=null){
			yield return new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// Any type other than 1 to 3 only closes the popup.
	/// </summary>
	public static void clickHandler(GameObject o){
			
		if(popup.gameObject!=null)
			Destroy(popup.gameObject);
		Debug.Log("quit");
		if(errorType==1){	
			Main.instance.StopAllCoroutines();
			CoroutineUtil.Instance.StopAllCoroutines();
			Application.Quit();
		}else if(errorType == 2){
			Main.instance.StopAllCoroutines();
			CoroutineUtil.Instance.StopAllCoroutines();
			Application.Quit();
		}else if(errorType == 3){
			Main.instance.StopAllCoroutines();
			CoroutineUtil.Instance.StopAllCoroutines();
			Application.Quit();
		}
	}
}
