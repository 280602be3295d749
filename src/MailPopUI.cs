using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Detail of one mail, opened from MailUI: its title, its text and up to three awards (the mail's
/// item triples), shown through the MailPopRender on contents/DesPanel/Info. Receive claims it.
/// </summary>
public class MailPopUI : BaseMailPopUI, IModal
{
	private UserMailData mail;

	public void SetMail(UserMailData mail)
	{
		this.mail = mail;
		title.text = mail.title;
		MailPopData popData = new MailPopData();
		popData.desTxt = mail.content;
		popData.ltAwards.Add(mail.getAward());
		if (mail.itemType_2 != 0)
		{
			popData.ltAwards.Add(UserItemData.CreateFrom(mail.itemType_2, mail.itemId_2, mail.itemNum_2));
		}
		if (mail.itemType_3 != 0)
		{
			popData.ltAwards.Add(UserItemData.CreateFrom(mail.itemType_3, mail.itemId_3, mail.itemNum_3));
		}
		ObjectUtil.Find<MailPopRender>("contents/DesPanel/Info", transform).data = popData;
		awards.setData(popData.ltAwards);
		for (int i = 0; i < awards.items.Count; i++)
		{
			awards.items[i].SetActive(i < popData.ltAwards.Count);
		}
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (gameObj == btnClose.gameObject)
		{
			UIManager.Close(this);
		}
		else if (gameObj == btnReceive.gameObject)
		{
			UIManager.Close(this);
			Main.instance.StartCoroutine(new RpcReceivemail(mail.id.ToString()).GetRequestEnum());
		}
	}
}
