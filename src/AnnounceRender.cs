/*
 * Renders one clickable row of the announcement list. It builds the same two layouts as the flying
 * cell. An empty content string gives a composed line of player name, place and item name with a
 * star, friend marker, VIP badge and a go button; otherwise the row shows the free text alone.
 * Clicking the player name visits that player, and clicking the item name opens AnnounceItemUI for
 * it. The go button closes AnnounceUI and, once that window is gone, opens the screen tied to the
 * announcement's type. Label widths drive the layout, so the setters must run in the order
 * OnDataChange calls them.
 */
using UnityEngine;
using System.Collections;

public class AnnounceRender : UITemplate {
    public UILabel 						content1;
    public UILabel						content2;
    public UILabel						content3;
    public UILabel                      loopannounce;

    public UIZoomButton btnGet;
    public Transform					annTrans;
    public Transform                    loopannTrans;
    public UILabel content;
    public Transform vipContents;
    public Transform contents;
    public Transform vip;
    public Transform star;
    public UILabel friendLabel;
    public UILabel starCount;
    public UISprite vipBkg;

    private bool isFriend;
    private bool isVip;
    private UIEventListener eventContent1;
    private UIEventListener eventContent2;
    private UIEventListener eventBtnGet;
    private AnnounData annData;

    public Vector3 defaultVipContentsPosition;
    public Vector3 defaultContentsPosition;
    public Vector3 defaultVipPosition;
    /// <summary>
    /// Copied from the announcement when GoToOther runs.
    /// </summary>
    private int type = 0;
    /// <summary>
    /// All three click targets share ButtonClickHandler, which tells them apart by game object.
    /// </summary>
    protected override void Initialite() {
        base.Initialite();
        eventContent1 = UIEventListener.Get(content1.gameObject);
        eventContent1.onClick = ButtonClickHandler;
        eventContent2 = UIEventListener.Get(content2.gameObject);
        eventContent2.onClick = ButtonClickHandler;
        eventBtnGet = UIEventListener.Get(btnGet.gameObject);
        eventBtnGet.onClick = ButtonClickHandler;
    }

    private void SetContent1(AnnounData _anndata) {
        
        content1.text = string.Format(Localization.Get("announce_content1"), _anndata.userName);
        BoxCollider b = content1.GetComponent<BoxCollider>();
        // The collider is resized to the label's new width and centred on it. For example, a width
        // of 120 gives size 120 with centre x = 60.
        b.size = new Vector3(content1.width, b.size.y, b.size.z);
        b.center = new Vector3(content1.width / 2, b.center.y, b.center.z);
        
        // Clicking the current user's own name is disabled by turning off its collider. For any
        // other poster the collider is enabled again, undoing an earlier disable on this row.
        if (_anndata.userId == Profile.Instance.user.id) {
            b.enabled = false;
        }else {
            if (!b.enabled)
                b.enabled = true;
        }
    }

    private void SetContent2() {
        UserItemData goods = UserItemData.CreateFrom(annData.itemType, annData.itemId, 1);
        content2.text = "[f17d00][u]" + goods.GetName() + "[/u][-]";
        content2.transform.localPosition = new Vector3(content1.width + content3.width, content2.transform.localPosition.y, content2.transform.localPosition.z);
        // Like content1, the collider is matched to the item-name label so the click area covers
        // the text just set.
        BoxCollider b = content2.GetComponent<BoxCollider>();
        b.size = new Vector3(content2.width, b.size.y, b.size.z);
        b.center = new Vector3(content2.width / 2, b.center.y, b.center.z);
    }

    private void SetContent3(string[] places) {
		content3.text = string.Format(Localization.Get("announce_content3"), places[0], places[1]);
		content3.transform.localPosition = new Vector3(content1.width, content3.transform.localPosition.y, content3.transform.localPosition.z);
    }

    private void SetIsFriend() {
        this.isFriend = Profile.Instance.CheckIsFriend(annData.userId);
        
        if (!isFriend) {
            friendLabel.enabled = false;
            vipContents.transform.localPosition = friendLabel.transform.localPosition;
        } else {
            friendLabel.enabled = true;
            vipContents.transform.localPosition = defaultVipContentsPosition;
        }
    }

    private void SetVip() {
        if (annData.vipLevel <0) {
            annData.vipLevel = 0;
        }
        int grade = annData.vipLevel;
            vip.gameObject.SetActive (true);
            contents.localPosition = defaultContentsPosition;
        
        vipBkg.spriteName = "GOD_VIP_" + grade + "_64";


    }

    private void SetBtn() {
        // An extra 60 units leaves room for the star when it is visible, and 10 more is a fixed
        // gap. With widths 120, 200 and 90 plus a star, the button lands at x = 480.
        int num = 60;
        if (!star.gameObject.activeSelf) {
            num = 0;
        }
        btnGet.transform.localPosition = new Vector3(content1.width + content2.width + content3.width + num +10, btnGet.transform.localPosition.y, btnGet.transform.localPosition.z);
    }

    private void SetStar() {
        UserItemData goods = UserItemData.CreateFrom(annData.itemType, annData.itemId, 1);
        starCount.text = goods.GetStar() + "";
        if (goods.GetStar() == 0) {
            star.gameObject.SetActive(false);
        } else {
            star.gameObject.SetActive(true);
            star.transform.localPosition = new Vector3(content1.width + content2.width + content3.width, star.transform.localPosition.y, star.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Maps a goods announcement to a store tab: category 9 gives Mystery, 2 gives Equip and 3
    /// gives Gift. Category 1, any other category, non-goods types and missing ids all give Hero.
    /// </summary>
    private StoreType GetStoreType(int type, int speID) {
        if (type == AnnounDataBase.TYPE_GOODS) {
            GoodsInfoData goodsData;
            try {
                goodsData = StaticData.Instance.GoodsInfoDataDictionary[speID];
            }catch(System.Exception e){
                UnityEngine.MonoBehaviour.print(e);
                return StoreType.Hero;
            }
            if (goodsData.category == 9) {
                return StoreType.Mystery;
            } else if (goodsData.category == 1) {
                return StoreType.Hero;
            } else if (goodsData.category == 2) {
                return StoreType.Equip;
            } else if (goodsData.category == 3) {
                return StoreType.Gift;
            }
        }
        return StoreType.Hero;
    }

    protected override void OnDataChange(object data) {
        base.OnDataChange(data);
        if (data is AnnounData) {
            annData = (AnnounData)data;
            if (annData.content == string.Empty) {
                loopannTrans.gameObject.SetActive(false);
                annTrans.gameObject.SetActive(true);
                SetContent1(annData);
                SetContent3(AnnounceManager.GetPlace(annData.type, annData.itemId, annData.speId));
                if (annData.itemType == UserItemDataBase.CATEGORY_SKILL) {
                    UnityEngine.MonoBehaviour.print(annData.itemType + " " + annData.itemId);
                }
                SetContent2();
                SetStar();
                // SetBtn must follow SetStar because it reads whether the star is active.
                SetBtn();
                SetIsFriend();
                SetVip();
            } else {
                loopannTrans.gameObject.SetActive(true);
                annTrans.gameObject.SetActive(false);
                content.text = (annData.content);
                UnityEngine.MonoBehaviour.print("string length " + content.text.Length);
            }
        }

    }

    protected override void ButtonClickHandler(GameObject go) {
        base.ButtonClickHandler(go);
        if (go == content1.gameObject) {
            Profile.Instance.visitFriend(annData.userId, annData.userName);
        } else if (go == content2.gameObject) {
            // The popup is opened first and then filled through InitUI.
            AnnounceItemUI item = UIManager.Open<AnnounceItemUI>() as AnnounceItemUI;
            item.InitUI(annData);
        } else if (go == btnGet.gameObject) {
            UIManager.Close<AnnounceUI>();
            // The navigation coroutine is started on MainUI.instance rather than on this
            // component.
            MainUI.instance.StartCoroutine(GoToOther());
        }
    }


    public IEnumerator GoToOther() {
        // Waits one frame at a time until AnnounceUI.instance is null, so the target screen opens
        // only after the list window has finished closing.
        while (AnnounceUI.instance != null) {
            yield return new WaitForEndOfFrame();
        }
        type = annData.type;
        if (type == AnnounDataBase.TYPE_STAGE) {
            // Stage types 5, 6, 7 and 8 open AnotherActivityUI; every other stage type opens
            // TollgateUI.
            if (StaticData.Instance.StageInfoDataDictionary[annData.speId].type == 5 ||
                StaticData.Instance.StageInfoDataDictionary[annData.speId].type == 7 ||
                StaticData.Instance.StageInfoDataDictionary[annData.speId].type == 8 ||
                StaticData.Instance.StageInfoDataDictionary[annData.speId].type == 6) {
                    UIManager.Open<AnotherActivityUI>();
                } else {
                    UIManager.Open<TollgateUI>();
                }
        }else if (type == AnnounDataBase.TYPE_GOODS) {
            GoodsInfoData goods;
            try {
                goods = StaticData.Instance.GoodsInfoDataDictionary[annData.speId];
            }catch(System.Exception e){
                UnityEngine.MonoBehaviour.print(e);
                yield break;
            }
            // Categories 7 and 11 open DailyActivityUI and then BossUI or ArenaUI. Category 10
            // opens VipTeamUI at index 0. Categories 1, 2, 3 and 9 open the store on the tab
            // chosen by GetStoreType. Any other category opens nothing.
            if (goods.category == 7) {
                UIManager.Open<DailyActivityUI>();
                UIManager.Open<BossUI>();
            }else if (goods.category == 11) {
                UIManager.Open<DailyActivityUI>();
                UIManager.Open<ArenaUI>();
            }else if (goods.category == 10) {
                VipTeamUI.index = 0;
                UIManager.Open<VipTeamUI>();
            }
            else if (goods.category == 1 || goods.category == 9 || goods.category == 2 || goods.category == 3) {
                StoreType storetype = this.GetStoreType(type, annData.speId);
                StoreUI store = UIManager.Open<StoreUI>();
                store.currentSelectIndex = storetype;
            }
            

        }else if (type == AnnounDataBase.TYPE_ARENA) {
            UIManager.Open<DailyActivityUI>();
            UIManager.Open<ArenaUI>();
        }else if (type == AnnounDataBase.TYPE_BLOOD) {
            DailyActivityUI dayilywindow = UIManager.Open<DailyActivityUI>();
            // OpenBlood is a coroutine on the daily window, started on Main.instance.
            Main.instance.StartCoroutine(dayilywindow.OpenBlood());
        }else if (type == AnnounDataBase.TYPE_BOSS) {
            UIManager.Open<DailyActivityUI>();
            UIManager.Open<BossUI>();
        }else if (type == AnnounDataBase.TYPE_COMPOSE) {
            // These static fields are set before FightPrepareUI opens.
            FightPrepareUI.isPackage = true;
            FightPrepareUI.playMode = BattleMode.NONE;
            UIManager.Open<FightPrepareUI>();
        }else if (type == AnnounDataBase.TYPE_TOWER) {
            UIManager.Open<DailyActivityUI>();
            // A tower level of 0 opens the layer selection; any other level opens the tower
            // screen.
            if (Profile.Instance.userTower.curTowerLevel == 0) {
                UIManager.Open<TowerSelectedLayerUI>();
            } else {
                UIManager.Open<TowerUI>();
            }
        }else if (type == AnnounDataBase.TYPE_ADVENTURE) {
            UIManager.Open<AnotherActivityUI>();
        }else if (type == AnnounDataBase.TYPE_TREASURE) {
            UIManager.Open<TreasureUI>();
        }


    }
}
