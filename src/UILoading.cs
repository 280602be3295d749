/*
 * Runs queued loading coroutines one after another while a UISlider on the same object shows
 * progress, then destroys its object and calls onFinish. Add loaders with AddLoad and set onFinish
 * before calling StartLoading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class UILoading : MonoBehaviour {

	private List<IEnumerator> delegates = new List<IEnumerator>();
	private UISlider silder;

	public FinishDelegate onFinish;

	public delegate void FinishDelegate();

	void Awake()
	{
		silder = GetComponent<UISlider>();
		silder.value = 0;
	}

	public void AddLoad(IEnumerator v)
	{
		delegates.Add(v);
	}
	public void StartLoading()
	{
		// These checks only log an error; loading starts anyway.
		if(delegates.Count == 0)
			Debug.LogError("error");
		if(onFinish == null)
			Debug.LogError("error");
		StartCoroutine(Load());
		return;
	}
	private IEnumerator Load()
	{
		float maxLength = delegates.Count;
		for(int i = 0; i < maxLength; i ++)
		{
			// Shows progress before each step: with four loaders the slider reads 0, 0.25, 0.5 and
			// 0.75, then 1.
			silder.value = i/maxLength;
			yield return StartCoroutine(delegates[i]);
		}
		silder.value = 1;
		yield return new WaitForSeconds(0.5f);
		Destroy(gameObject);
		onFinish();
	}
}
