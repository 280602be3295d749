using System;
using UnityEngine;
using System.Collections.Generic;

public class AnnounceUI : BaseAnnounceUI, IPushPanel
{
	public static AnnounceUI instance;
	
	private List<Data> anlist = new List<Data>();
	
	private List<AnnounData> annDataList = new List<AnnounData>();

	protected override void Initialite()
	{
		base.Initialite();
		
		instance = this;
		
		titleStr = Localization.Get("systemTitle_11");

		refresh();
	}

	protected override void Terminate()
	{
		base.Terminate();
		
		instance = null;
	}
	
	protected override void ButtonClickHandler (GameObject go)
	{
		base.ButtonClickHandler (go);
	}
	
	private void refresh()
	{
		GameObject obj = Assets.Load("Prefabs/Gui/" + elementList.PrefabPath) as GameObject;
		UILabel content =  ObjectUtil.Find<UILabel>("loopAnnoun/content", obj.transform);
		content.UpdateNGUIText();
		NGUIText.fontSize = 25;	
		NGUIText.fontScale = 1;
		NGUIText.rectHeight = 50;
		NGUIText.Update();
		
		CheckSameLoopAnnounce(Profile.Instance.loopAnnoun);
		foreach(AnnounData data in Profile.Instance.loopAnnoun)
		{
			string str = data.content;
			if (string.IsNullOrEmpty(str))
			{
				continue;
			}
			
			do
			{
				AnnounData newdata = new AnnounData();
				newdata.SetData(data);
				string text;
				NGUIText.WrapText(str, out text);
				newdata.content = text;
				// The row holds the notice's characters up to its end; a newline is the notice's where
				// it stands for a space or a newline, and any other break adds one that is not.
				int count = 0;
				foreach (char c in text)
				{
					if (c != '\n' || count < str.Length && (str[count] == ' ' || str[count] == '\n'))
						count++;
				}
				str = str.Substring(Mathf.Min(count, str.Length));
				annDataList.Add(newdata);
			}while (str.Length > 0);
		}
		
		foreach(AnnounData data in Profile.Instance.announ)
		{
			if (CheckType(data))
			{
				annDataList.Add(data);
			}
		}
		
		elementList.setData(annDataList, true);
	}
	
	public static void DEBUGINFO(List<AnnounDataBase> ann, List<AnnounDataBase> loopann)
	{
		Debug.Log("announ " + Profile.Instance.announ.Count);
		Debug.Log("loop announ " + Profile.Instance.loopAnnoun.Count);
		if (Profile.Instance.loopAnnoun.Count != 0)
		{
			AnnounDataBase xx = Profile.Instance.loopAnnoun[0];
			#if UNITY_EDITOR
			CommonHelper.Log(Profile.Instance.loopAnnoun[0].content);
			#endif
		}
		
		Debug.Log("xxx" + ann.Count);
		if (ann.Count != 0)
		{
			AnnounDataBase xx = ann[0];
			#if UNITY_EDITOR
			CommonHelper.Log(ann[0].content);
			#endif
		}
		
		Debug.Log("xxx loop announ " + loopann.Count);
	}
	
	private bool CheckType(AnnounData data)
	{
		int type = data.itemType;
		if (type == UserItemDataBase.CATEGORY_HERO || type == UserItemDataBase.CATEGORY_EQUIP || type == UserItemDataBase.CATEGORY_SKILL)
		{
			return true;
		}
		return false;
	}
	
	private void CheckSameLoopAnnounce(List<AnnounData> list)
	{
		List<AnnounData> removelist = new List<AnnounData>();
		for (int i = 0; i < list.Count;i++)
		{
			if (!removelist.Contains(list[i]))
			{
				for (int j = i + 1; j < list.Count;j++)
				{
					if (string.Equals(list[i].content, list[j].content))
					{
						removelist.Add(list[j]);
					}
				}
			}
		}
		
		for (int i = 0; i < removelist.Count; i ++)
		{
			list.Remove(removelist[i]);
		}
	}
}
