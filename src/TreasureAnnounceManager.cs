/*
 * Spawns and scrolls announcement cells for treasure awards. Each frame Update first tries to
 * spawn, then moves the cells. While IsShow holds, every INV seconds of real time it creates at
 * most one cell, for the first unshown entry in Profile.Instance.treasureAnnoun. Each new cell
 * starts at the right edge at a random height and drifts left until it has fully passed the left
 * edge, where it is destroyed. Whenever IsShow is false, existing cells are hidden and stop
 * moving.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TreasureAnnounceManager : MonoBehaviour {
    public static TreasureAnnounceManager instance;
    private float time;
    private float time1;
    /// <summary>
    /// Seconds between spawn attempts.
    /// </summary>
    public const float INV = 10;
    /// <summary>
    /// Units per second along the cell's local x axis; the negative sign moves cells left.
    /// </summary>
    private float moveSpeed = -0.5f;

    List<TreasureFlyRender> trList = new List<TreasureFlyRender>();
	// Use this for initialization
	void Start () {
        instance = this;
        // Starting the timer at INV lets the first announcement appear on the first visible frame.
        time = INV;
	}

    void TranslateAnnounceCell(TreasureFlyRender afRender)
    {
        GameObject btnObj = afRender.gameObject;
        btnObj.transform.Translate(new Vector3(moveSpeed,0,0) * Time.deltaTime);
    }
    public static bool isShow = true;
    private void Update()
    {
        ShowAnnounceFlys();
        TranslateAnnounceFlys();
    }

    public bool IsShow()
    {
        // Announcements show only while the treasure screen is open and its log panel is not.
        return isShow && TreasureUI.instance != null && TreasureLogUI.instance == null;
    }

    public GameObject CreateOutAnnounce(AnnounData data)
    {
        print("nnnn " + time1);
            GameObject obj = NGUITools.AddChild(gameObject, Assets.Load("Prefabs/Gui/TreasureAnnounce_Cell_OutSide") as GameObject);
            TreasureFlyRender annoRender = obj.GetComponent<TreasureFlyRender>();
            annoRender.data = data;
            trList.Add(annoRender);
            // Marking the data as shown keeps the next interval from spawning it again.
            data.isFlyShowed = true;
            // x of half the screen width places the cell at the right edge; Random.Range with ints
            // returns a height from -150 to 119.
            obj.transform.localPosition = new Vector3(Screen.width / 2f, UnityEngine.Random.Range(-150, 120), 0);
            return obj;
    }

    public void ShowAnnounceFlys()
    {
        if (!IsShow())
        {
            return;
        }
        time += RealTime.deltaTime;
        // time1 only feeds the log line; spawning is timed by real time in time.
        time1 += Time.deltaTime;
            if (time >= INV)
            {
                // Subtracting INV keeps any overshoot: after 10.3 seconds the timer restarts at
                // 0.3.
                time -= INV;
                foreach (AnnounData data in Profile.Instance.treasureAnnoun)
                {
                    if (!data.isFlyShowed)
                    {
                        CreateOutAnnounce(data);
                        // Returning after one spawn limits creation to one cell per interval.
                        return;
                    }
                }
            }

    }

     void TranslateAnnounceFlys()
    {
        // Iterates backwards so RemoveAt does not shift entries that are still to be visited.
        for (int i = trList.Count - 1; i >= 0; i--)
        {
            if (trList[i] != null)
            {
                if (IsShow())
                {
                    trList[i].gameObject.SetActive(true);
                    // A cell is removed once x reaches -(350 + Screen.width / 2); for a 1280 wide
                    // screen that is -990.
                    if (trList[i].transform.localPosition.x <= -trList[i].getLength() - Screen.width / 2f)
                    {
                        Destroy(trList[i].gameObject);
                        trList.RemoveAt(i);

                    }
                    else
                    {
                        TranslateAnnounceCell(trList[i]);
                    }
                }
                else
                {
                    trList[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
