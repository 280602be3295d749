using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The mailbox: tab 1 lists the mails, tab 2 the friendship mails (Profile.getMailList). A row
/// shows the mail's first award, its kind and whether it is new or official; tapping it or its
/// detail button opens MailPopUI, where it can be received. Receive all claims every mail of the
/// tab with one RpcReceivemail, whose reply refreshes this screen.
/// </summary>
public class MailUI : BaseMailUI, IModal
{
	public static MailUI instance;

	private Profile.MailType mailType = Profile.MailType.mail;

	protected override void Initialite()
	{
		base.Initialite();
		instance = this;
		mailList.onContentClick += OnContentClick;
		tabs.SetSelected(btnTab1.gameObject);
		tabs.onContentSelected = TabSelectHandler;
		refresh();
	}

	protected override void Terminate()
	{
		base.Terminate();
		instance = null;
	}

	private void TabSelectHandler(UIGroup group, GameObject item, bool isSelected)
	{
		if (isSelected)
		{
			mailType = item == btnTab2.gameObject ? Profile.MailType.friendShip : Profile.MailType.mail;
			refresh();
		}
	}

	public void refresh()
	{
		List<UserMailData> mails = Profile.Instance.getMailList(mailType);
		mailList.setData(mails, true);
		emptyTips.gameObject.SetActive(mails.Count == 0);
		btnReceiveAll.disabled = mails.Count == 0;
		mailNumText.text = mails.Count + "/" + UserMailDataBase.MAX;
		mailCountLabel.text = Profile.Instance.allMailNum.ToString();
		mailCount.gameObject.SetActive(Profile.Instance.allMailNum > 0);
		fSCountLabel.text = Profile.Instance.allMailFSNum.ToString();
		fSCount.gameObject.SetActive(Profile.Instance.allMailFSNum > 0);
	}

	protected override void OnContentUpdate(UILoopDraggablePanel panel, GameObject go, object data)
	{
		UserMailData mail = data as UserMailData;
		PanelMailList.Cell cell = PanelMailList.Get(go);
		ObjectUtil.Find<ItemRender>("AwardRender", go.transform).data = mail.getAward();
		cell.MailNew.gameObject.SetActive(mail.isNew != 0);
		cell.MailIcon1.gameObject.SetActive(!mail.isFriendShip());
		cell.MailIcon2.gameObject.SetActive(mail.isFriendShip());
		// Mail from the game itself has no sender.
		cell.OfficialSprite.gameObject.SetActive(mail.senderId == 0);
		UIEventListener.Get(cell.BtnDetail.gameObject).onClick = DetailClickHandler;
	}

	protected override void OnContentClick(UILoopDraggablePanel panel, GameObject go, GameObject target)
	{
		OpenDetail(panel.getData(go) as UserMailData);
	}

	private void DetailClickHandler(GameObject go)
	{
		// The detail button sits inside its row.
		OpenDetail(mailList.getData(go.transform.parent.gameObject) as UserMailData);
	}

	private void OpenDetail(UserMailData mail)
	{
		if (mail != null)
		{
			UIManager.Open<MailPopUI>().SetMail(mail);
		}
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (gameObj == btnClose.gameObject)
		{
			UIManager.Close(this);
		}
		else if (gameObj == btnReceiveAll.gameObject)
		{
			List<UserMailData> mails = Profile.Instance.getMailList(mailType);
			if (mails.Count == 0)
			{
				return;
			}
			string ids = string.Join(",", mails.ConvertAll(m => m.id.ToString()).ToArray());
			Main.instance.StartCoroutine(new RpcReceivemail(ids).GetRequestEnum());
		}
	}
}
