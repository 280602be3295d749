/*
 * Transform screen that pairs a source hero, fromhero, set by the picker entries, with the target
 * chosen in TransformHeroTargetListUI. Each time the panel is enabled it closes itself if the
 * source has the target's id; otherwise it redraws both sides and recomputes achieveInfoStatus.
 * The transform button requires a source, then uses a free change if any remain or offers to spend
 * cash. It asks an extra confirmation whenever achieveInfoStatus is not 3, and finally sends
 * RpcTransformhero with 0 on the free path and 1 on the paid path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TransformHeroSelectUI : BaseTransformHeroSelectUI, IPushPanel
{
	public static TransformHeroSelectUI instance;
	public int achieveInfoStatus;
	/// <summary>
	/// heroId 0 is treated everywhere in this panel as no source chosen.
	/// </summary>
	public UserHeroData fromhero = new UserHeroData ();
	
	protected override void Initialite ()
	{
		instance = this;
		base.Initialite ();
		titleStr = Localization.Get ("systemTitle_22");

		heroPanel1.enabledChangeAnim = true;
		heroPanel1.onDataChangeWhenSame = true;

		heroPanel1.data = null;
				
		label1.text = Localization.Get ("transformSelectedLabel1");
		heroPanel1.cameraOffest = new Vector3 (10, 0, 0);
		heroPanel2.cameraOffest = new Vector3 (20, 0, 0);
	}
	
	public void refresh ()
	{
		HeroInfoData data = TransformHeroTargetListUI.instance.selectedHero;
		label2.text = Profile.Instance.user.changeTime + "/" + Profile.Instance.user.GetChangeTimeLimit ();
		// With no source, only the target side, the counter and the empty-add marker update, and
		// heroPanel1 keeps its last data.
		if (fromhero.heroId != 0) {
			HeroInfoData fromHeroData = StaticData.Instance.HeroInfoDataDictionary [fromhero.heroId];
			backGround21.mainTexture = Util.GetIconTexture ("GOD_yxxx_pai_di_" + fromHeroData.GetStar ());
			heroPanel1.data = fromHeroData;
			name1.text = fromhero.GetName ();
			star1.count = fromhero.GetStar ();
			level1.text = "Lv" + fromhero.level.ToString ();
			level2.text = "Lv" + fromhero.level.ToString ();
			name2.text = data.GetName ();
			star2.count = data.GetStar ();
			elementTag1.spriteName = Const.HERO_ELEMTNTS [fromHeroData.element - 1];
			tag1.spriteName = fromHeroData.job > 0 ? Const.HERO_JOB [fromHeroData.job - 1] : null;
		}
		elementTag2.spriteName = Const.HERO_ELEMTNTS [data.element - 1];
		tag2.spriteName = data.job > 0 ? Const.HERO_JOB [data.job - 1] : null;
		
		forward1.gameObject.SetActive(fromhero.heroId!=0);
		emptyAdd.gameObject.SetActive (fromhero.heroId == 0);
		level2.gameObject.SetActive (fromhero.heroId != 0);
				
		name2.text = data.GetName ();
		star2.count = data.GetStar ();
		
		backGround2.mainTexture = Util.GetIconTexture ("GOD_yxxx_pai_di_" + data.GetStar ());
		
		heroPanel2.data = data;

		achieveInfoStatus = AchievementManager.Instance.GetAchieveInfoStatus (AchieveCondition.NewHero, fromhero.heroId);
		// These two hero ids are forced to status 3, which skips the extra confirmation popup in
		// the transform flow.
		if (fromhero.heroId == 106 || fromhero.heroId == 112) {
			achieveInfoStatus = 3;
		}
	}
	
	
	protected override void ButtonClickHandler (GameObject gameObj)
	{
		print (gameObj);
		
		HeroInfoData heroData = TransformHeroTargetListUI.instance.selectedHero;
		if (gameObj == btnSelectHero.gameObject) {
			UIManager.Open<TransformHeroFromListUI> ();
		} else if (gameObj == btnTransform.gameObject) {
			
			if (fromhero.heroId != 0) {
				// With changeTime above 0 a free transform is used. Otherwise cash must reach
				// CHANGE_CONSUME, or the charge popup opens.
				if (Profile.Instance.user.changeTime > 0) {
					if (achieveInfoStatus != 3) {
						UIManager.Open<PopUpUI> ().SetPopUI (2, Localization.Get ("transformTip4"), null, null, StartTranform, null);
					} else {
						StartTranform (null, true);
					}
					
				} else {
					if (Profile.Instance.user.cash >= UserDataBase.CHANGE_CONSUME) {
						UIManager.Open<PopUpUI> ().SetPopUI (2, string.Format (Localization.Get ("transformTip5"), UserDataBase.CHANGE_CONSUME), null, null, StartTranformCost, null);
					} else {
						Profile.Instance.ChargePopUI (2);	
					}
				}
			} else {
				UIManager.Open<PopUpUI> ().SetPopUI (Localization.Get ("transformTip6"));

			}
		}
	}
	
	public void GotoStore (GameObject go, bool confirm)
	{
	}
	
	
	public  void StartTranform (GameObject go, bool confirm)
	{
		if (confirm) {
			// The last argument 0 marks the free path; StartTranformCost2 sends 1 for the paid
			// path.
			Main.instance.StartCoroutine (new RpcTransformhero (fromhero,TransformHeroTargetListUI.instance.selectedHero.id,0).GetRequestEnum());
		}
	}
	
	public  void StartTranformCost (GameObject go, bool confirm)
	{
		if (confirm) {
			// The paid path repeats the same status-3 check, so it can show two confirmations in a
			// row.
			if (achieveInfoStatus != 3) {
				UIManager.Open<PopUpUI> ().SetPopUI (2, Localization.Get ("transformTip4"), null, null, StartTranformCost2, null);
			} else {
				StartTranformCost2 (null, true);
			}
		}
	}
	
	public  void StartTranformCost2 (GameObject go, bool confirm)
	{
		if (confirm) {
			Main.instance.StartCoroutine (new RpcTransformhero (fromhero,TransformHeroTargetListUI.instance.selectedHero.id,1).GetRequestEnum());
		}
	}
	
	private IEnumerator ShowHero ()
	{
		// If the source already has the target's id, the panel closes instead of redrawing.
		if (fromhero.heroId == TransformHeroTargetListUI.instance.selectedHero.id) {
			UIManager.Close (this);
		} else {
			refresh ();
		}
		yield break;
	}
	
	protected override void OnEnable ()
	{
		// A coroutine runs synchronously up to its first yield, so the refresh or close happens
		// immediately, before base.OnEnable.
		StartCoroutine (ShowHero ());
		base.OnEnable ();
	}
	
	protected override void Terminate ()
	{
		base.Terminate ();
		instance = null;
	}
}
