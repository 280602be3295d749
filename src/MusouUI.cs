/// <summary>
/// 无双详细界面.
/// </summary>
using UnityEngine;

public class MusouUI : BaseMusouUI, IModal
{
	public static MusouUI instance;
	public UserMusouData musou;

	public MusouUI()
	{
	}

	protected override void Initialite()
	{
		base.Initialite();
	    instance = this;
	}

	protected override void Terminate()
	{
		base.Terminate();
		instance = null;
	}

	/// <summary>
	/// Shows the musou in the info widget and its skill text. If it is already in FightPrepareUI's
	/// current formation, the put-on button is hidden and the close button moves to the middle of
	/// the two.
	/// </summary>
	public void refresh()
	{
		this.musouInfo.data = musou;
	    if (musou != null)
	    {
	        this.desc.text = musou.GetInfo().GetSkillDescribe();
	        SkillInfoData nextInfo = musou.GetInfo().GetNextSection();
	    }


	    if (FightPrepareUI.instance != null && musou.IsInFormation(FightPrepareUI.instance.curFormation))
		{
            // Close button x becomes the average of both x values: close at 100 and put-on at -100
            // gives 0.
            this.btnClose.transform.localPosition = new Vector3((this.btnClose.transform.localPosition.x + this.btnPutOn.transform.localPosition.x) / 2f, this.btnClose.transform.localPosition.y, this.btnClose.transform.localPosition.z);
			this.btnPutOn.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Every click closes this screen; put-on also equips the musou on FightPrepareUI and records
	/// its info widget position as openHitPoint, and the content list is refreshed whenever
	/// FightPrepareUI exists.
	/// </summary>
	protected override void ButtonClickHandler(GameObject gameObj)
	{
	    if (gameObj == this.btnPutOn.gameObject&&FightPrepareUI.instance!=null)
	    {
            FightPrepareUI.instance.SetMusou(musou.skillId);
            openHitPoint = FightPrepareUI.instance.musouInfo.transform.position;
		}

        if (FightPrepareUI.instance != null)
            FightPrepareUI.instance.RefreshContentList(true);
		UIManager.Close<MusouUI>();
	}
}
