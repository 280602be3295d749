/*
 * One tower floor in the floor selection list. The floor number sets one of three looks (the
 * current floor, a reached floor that can be tapped, or a floor above the highest reached) and
 * also a zig-zag horizontal offset. Selecting a reached floor stores it as the profile's selected
 * level, and tapping its button asks the TowerSelectedLayerUI instance to select it.
 */
using UnityEngine;

public class TowerLayerRender : UITemplate {
    public UILabel labelDown;
    public UISprite iconEnter;
    public UILabel labelEnter;
    public UISprite iconUp;
    public UILabel labelUp;
    public UIZoomButton iconBtn;
    int layerNum;
    bool layerSelected;
    /// <summary>
    /// Horizontal offsets in 120-unit steps that repeat every 8 floors: floor 13 uses index 5, so x
    /// = 240.
    /// </summary>
    int[] positonArr = new int[] { -1, -2, -1, 0, 1, 2, 1, 0 };

    protected override void Initialite() {
        base.Initialite();
        labelDown = ObjectUtil.Find("LabelDown", transform).GetComponent<UILabel>();
        iconEnter = ObjectUtil.Find("IconEnter", transform).GetComponent<UISprite>();
        labelEnter = ObjectUtil.Find("LabelEnter", transform).GetComponent<UILabel>();
        iconUp = ObjectUtil.Find("IconUp", transform).GetComponent<UISprite>();
        labelUp = ObjectUtil.Find("LabelUP", transform).GetComponent<UILabel>();
        iconBtn = ObjectUtil.Find("IconBtn", transform).GetComponent<UIZoomButton>();
        UIEventListener.Get(iconBtn.gameObject).onClick = this.ButtonClickHandler;
    }

    protected override void OnDataChange(object objData) {
        if (objData != null) {
            // The data must be a boxed int floor number; null data leaves the row as it was.
            layerNum = (int)objData;
            labelUp.text = layerNum + "";
            labelDown.text = layerNum + "";
            labelEnter.text = layerNum + "";
            UserTowerData userTower = Profile.Instance.userTower;
            // The checks run in order, so the current floor shows the enter look even when it is
            // above the highest reached floor.
            if (layerNum == userTower.curTowerLevel) {
                setSelected();
            } else if (layerNum <= userTower.maxTowerLevel) {
                setDown();
            } else if (layerNum > userTower.maxTowerLevel) {
                setDisEnabled();
            }
            transform.localPosition = new Vector3(positonArr[layerNum % 8] * 120, 0, 0);
            // Floor 0 is positioned like the others but hidden.
            if (layerNum == 0) {
                gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Current floor look: the enter icon and label only.
    /// </summary>
    void setSelected() {
        iconEnter.gameObject.SetActive(true);
        labelEnter.gameObject.SetActive(true);

        iconBtn.gameObject.SetActive(false);
        iconUp.gameObject.SetActive(false);
        labelDown.gameObject.SetActive(false);
        labelUp.gameObject.SetActive(false);
    }

    /// <summary>
    /// Unreached floor look: the up icon and label only, with no button.
    /// </summary>
    void setDisEnabled() {
        iconUp.gameObject.SetActive(true);
        labelUp.gameObject.SetActive(true);

        iconBtn.gameObject.SetActive(false);
        iconEnter.gameObject.SetActive(false);
        labelDown.gameObject.SetActive(false);
        labelEnter.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reached floor look: the tappable button and lower label only.
    /// </summary>
    void setDown() {
        iconBtn.gameObject.SetActive(true);
        labelDown.gameObject.SetActive(true);

        iconEnter.gameObject.SetActive(false);
        iconUp.gameObject.SetActive(false);
        labelEnter.gameObject.SetActive(false);
        labelUp.gameObject.SetActive(false);
    }

    public new void refresh() {
    }

    protected override void OnSelectChange(bool selected) {
        layerSelected = selected;
        print(selected);
        UserTowerData userTower = Profile.Instance.userTower;
        // Selection changes affect only reached floors; unreached ones keep their look.
        if (layerNum <= userTower.maxTowerLevel) {

            if (selected) {
                setSelected();
                Profile.Instance.userTower.selectedLevel = layerNum;
            } else {
                setDown();
            }
            base.OnDataChange(selected);
        }
    }

    protected override void ButtonClickHandler(GameObject gameObj) {
        // Needs TowerSelectedLayerUI to be open, since its static instance is used.
        TowerSelectedLayerUI.instance.selectedNumber = layerNum;
        TowerSelectedLayerUI.instance.ShowSelected();
    }
}
