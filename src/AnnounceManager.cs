/*
 * Spawns and scrolls the floating announcement cells. Each frame, Update first checks whether a
 * new cell is due and then moves the existing ones. At most one cell spawns per INV seconds of
 * real time. It takes the first unshown loop announcement or, if there is none, the first eligible
 * unshown regular announcement. Each entry is flagged isFlyShowed so it flies only once. Cells
 * start at the right of the screen at a random height, drift left, and are destroyed once fully
 * past the left edge. While IsShow is false, nothing spawns and existing cells are hidden but
 * kept.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 公告漂浮管理
/// </summary>
public class AnnounceManager : MonoBehaviour {
    /// <summary>
    /// Seconds between spawn checks. It is accumulated from RealTime, so it keeps advancing
    /// independently of Time.timeScale.
    /// </summary>
    public const float	INV = 12;
    private float time = 0;
    

    /// <summary>
    /// Not changed in this class. IsShow also requires Main.instance to exist.
    /// </summary>
    public static bool isShow = false;
    public static AnnounceManager instance = null;
    // Use this for initialization
    void Start()
    {
        instance = this;
        // Starting the timer at INV makes the first eligible announcement spawn on the first frame
        // in which announcements are shown.
        time = INV;

    }

    private void TranslateAnnounceCell(AnnounceFlyRender afRender)
    {
        GameObject obj = afRender.gameObject;


        // moveSpeed is -0.5, so the cell moves left by 0.5 units per second along its own x axis.
        obj.transform.Translate(new Vector3(moveSpeed, 0, 0) * Time.deltaTime);
    }

    private void Update()
    {
        ShowAnnounceFlys();//出现新飘过公告
        TranslateAnnounceFlys();//飘过的公告移动
    }

    public bool IsShow() {

        return isShow && Main.instance != null;
    }

    public GameObject CreateOutAnnounce(AnnounData data) {

        // Each cell is a new instance of the prefab, parented under this object and tracked in
        // arList for movement and removal.
        GameObject obj = NGUITools.AddChild(this.gameObject, Assets.Load("Prefabs/Gui/Announce_Cell_OutSide") as GameObject);
        AnnounceFlyRender announceFlyRender = obj.GetComponent<AnnounceFlyRender>();
        announceFlyRender.data = data;
        arList.Add(announceFlyRender);
        data.isFlyShowed = true;
        // x starts at half the screen width. y is a random integer from -150 up to but excluding
        // 120.
        obj.transform.localPosition = new Vector3(Screen.width / 2f, Random.Range(-150, 120), 0);
        return obj;

    }
    private float time1 = 0;
    /// <summary>
    /// 是否有新飘过公告
    /// </summary>
    public void ShowAnnounceFlys() {
        if (!IsShow()) {
            return;
        }

        this.time += RealTime.deltaTime;
        time1 += Time.deltaTime;
        // Subtracting INV instead of resetting to zero keeps the leftover time, so checks stay on
        // a steady rhythm. The returns below allow one spawn per check.
        if (this.time >= AnnounceManager.INV) {
            this.time = this.time - AnnounceManager.INV;
            foreach (AnnounData announce in Profile.Instance.loopAnnoun) {
                if (!announce.isFlyShowed) {
                    CreateOutAnnounce(announce);
                    return;
                }
            }
            // Regular announcements of type TYPE_TREASURE are skipped by CheckAnnounceShowByType.
            foreach (AnnounData announce in Profile.Instance.announ) {
                if (!CheckAnnounceShowByType(announce)) {
                    continue;
                }
                
                if (!announce.isFlyShowed) {
                    CreateOutAnnounce(announce);
                    return;
                }
            }


        }
    }


    private float moveSpeed = -0.5f;
    private List<AnnounceFlyRender> arList = new List<AnnounceFlyRender>();

    void TranslateAnnounceFlys() {
        // Iterating backwards lets RemoveAt drop an entry without shifting the ones not yet
        // visited.
        for (int i = arList.Count - 1; i >= 0; i--) {
            if (arList[i] != null) {
                if (IsShow()) {
                    arList[i].gameObject.SetActive(true);
                    // A cell is destroyed once x reaches minus (its length plus half the screen
                    // width). For an 800-wide cell on a 1280-wide screen, that is x <= -1440.
                    if (arList[i].transform.localPosition.x <= -arList[i].getLength() - Screen.width / 2f) {
                        Destroy(arList[i].gameObject);
                        arList.RemoveAt(i);
                    } else {
                        TranslateAnnounceCell(arList[i]);
                    }
                } else {
                    arList[i].gameObject.SetActive(false);
                }
            }

        }
    }


    private bool CheckAnnounceShowByType(AnnounData announce){
        if(announce.type == AnnounDataBase.TYPE_TREASURE){
            return false;
        }
        return true;
    }

    /// <summary>
    /// 大喇叭事件类别
    /// </summary>
    /// <param name="type"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    public static string[] GetPlace(int type, int id, int speID) {
        string[] ss = { "", "" };
        if (type == AnnounDataBase.TYPE_GOODS) {
            GoodsInfoData goodsData;
            try {
                goodsData = StaticData.Instance.GoodsInfoDataDictionary[speID];
            }catch(System.Exception e){
                UnityEngine.MonoBehaviour.print(e);
                ss[0] = Localization.Get("announce_6");
                return ss;
            }
            if (goodsData.category == 9) {
                ss[0] = Localization.Get("announce_6");
                ss[1] = Localization.Get("announce_6_3");
            } else if (goodsData.category == 1) {
                ss[0] = Localization.Get("announce_6");
                ss[1] = Localization.Get("announce_6_1");
            } else if (goodsData.category == 2) {
                ss[0] = Localization.Get("announce_6");
                ss[1] = Localization.Get("announce_6_2");
            } else if (goodsData.category == 7) {//boss界面
                ss[0] = Localization.Get("announce_3");
            } else if (goodsData.category == 11) {//jjc界面
                ss[0] = Localization.Get("announce_4");
            } else if (goodsData.category == 10) {//vip超值回馈界面
                ss[0] = Localization.Get("announce_6_4");
            } else {
                ss[0] = Localization.Get("announce_6");
            }
        } else if (type == AnnounDataBase.TYPE_ADVENTURE) {
            AdventureInfoData data;
            try {
                data = StaticData.Instance.AdventureInfoDataDictionary[speID];
            }catch(System.Exception e){
                UnityEngine.MonoBehaviour.print (e);
                ss[0] = Localization.Get("announce_8");
                return ss;
            }
            ss[0] = Localization.Get("announce_8");
            ss[1] = data.name;
        } else {
            ss[0] = Localization.Get("announce_" + type);
        }


        return ss;
    }
}
