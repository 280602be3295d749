/*
 * Renders one floating announcement cell that AnnounceManager scrolls across the screen.
 * OnDataChange picks one of two layouts. An empty content string builds a composed line from the
 * player name, place, item name, an optional star count, a friend marker and a VIP badge. Any
 * other content shows the free-text label alone. The composed parts are laid out left to right by
 * adding up label widths, so the setters must run in the order OnDataChange uses: content1,
 * content3, content2, then the star. getLength reports the cell's width so the manager can tell
 * when the cell has fully left the screen.
 */
using UnityEngine;

public class AnnounceFlyRender : UITemplate {
    public UILabel 						content1;
    public UILabel						content2;
    public UILabel						content3;
    public UILabel                      loopannounce;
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
    private AnnounData annData;

    public Vector3 defaultVipContentsPosition;
    public Vector3 defaultContentsPosition;
    public Vector3 defaultVipPosition;

    private float createTime = 0f;
    protected override void Initialite() {
        base.Initialite();


        createTime = Time.time;
    }

    private void SetContent1(string name) {
        
        // The localized template receives the player name as its only argument.
        content1.text = string.Format(Localization.Get("announce_content1"), name);
    }

    private void SetContent2() {
        UserItemData goods = UserItemData.CreateFrom(annData.itemType, annData.itemId, 1);
        // NGUI markup colours the item name f17d00 and underlines it, and [-] restores the
        // previous colour.
        content2.text = "[f17d00][u]" + goods.GetName() + "[/u][-]";
        // The item name sits after content1 and content3, which must already hold their text so
        // their widths are current. For example, widths of 120 and 200 put it at x = 320.
        content2.transform.localPosition = new Vector3(content1.width + content3.width, content2.transform.localPosition.y, content2.transform.localPosition.z);
    }

    private void SetContent3(string[] places) {
        // places comes from AnnounceManager.GetPlace, which always returns two entries; the second
        // may be empty.
        content3.text = string.Format(Localization.Get("announce_content3"), places[0], places[1]);
        // Placed right after the player-name label, so content1's text must be set first.
        content3.transform.localPosition = new Vector3(content1.width, content3.transform.localPosition.y, content3.transform.localPosition.z);
    }

    private void SetIsFriend() {
        this.isFriend = Profile.Instance.CheckIsFriend(annData.userId);
        
        // For a non-friend poster the friend label is hidden and the VIP block moves into its
        // slot, so no gap is left.
        if (!isFriend) {
            friendLabel.enabled = false;
            vipContents.transform.localPosition = friendLabel.transform.localPosition;
        } else {
            friendLabel.enabled = true;
            vipContents.transform.localPosition = defaultVipContentsPosition;
        }
    }

    private void SetVip() {
        // Negative VIP levels are clamped to 0 on the data object itself before the sprite name is
        // built from the level.
        if (annData.vipLevel < 0) {
            annData.vipLevel = 0;
        }
        int grade = annData.vipLevel;
        

        vip.gameObject.SetActive(true);
        contents.localPosition = defaultContentsPosition;
        vipBkg.spriteName = "GOD_VIP_" + grade + "_64";


    }

    private void SetStar() {
        UserItemData goods = UserItemData.CreateFrom(annData.itemType, annData.itemId, 1);
        starCount.text = goods.GetStar() + "";
        // A zero star count hides the star. Otherwise the star sits after the three text labels;
        // widths of 120, 200 and 90 place it at x = 410.
        if (goods.GetStar() == 0) {
            star.gameObject.SetActive(false);
        } else {
            star.gameObject.SetActive(true);
            star.transform.localPosition = new Vector3(content1.width + content2.width + content3.width, star.transform.localPosition.y, star.transform.localPosition.z);
        }
    }


    /// <summary>
    /// Returns 0 before any data arrives, a fixed 800 for the composed layout, and the free-text
    /// label's width otherwise. AnnounceManager compares this against the left screen edge to
    /// decide when to destroy the cell.
    /// </summary>
    public int getLength() {
        if (annData != null) {
            if (annData.content == string.Empty) {
                return 800;//字宽
            } else {
                return content.width;
            }
        } else {
            return 0;
        }

    }

    protected override void OnDataChange(object data) {
        base.OnDataChange(data);
        if (data is AnnounData) {
            annData = (AnnounData)data;
            if (annData.content == string.Empty) {
                loopannTrans.gameObject.SetActive(false);
                annTrans.gameObject.SetActive(true);
                SetContent1(annData.userName);
                SetContent3(AnnounceManager.GetPlace(annData.type, annData.itemId, annData.speId));
                if (annData.itemType == UserItemDataBase.CATEGORY_SKILL) {
                    UnityEngine.MonoBehaviour.print(annData.itemType + " " + annData.itemId);
                }
                // Runs after SetContent3 because content2's position depends on content3's width,
                // and SetStar then needs all three widths.
                SetContent2();
                SetStar();
                SetIsFriend();
                SetVip();
            } else {
                loopannTrans.gameObject.SetActive(true);
                annTrans.gameObject.SetActive(false);
                // Newlines are stripped so the free text stays on one scrolling line.
                content.text = (annData.content.Replace("\n", string.Empty));
            }
        }

    }
}
