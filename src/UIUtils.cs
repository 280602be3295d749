/*
 * PlayFlyIcon is a coroutine, so the caller has to run it with StartCoroutine. It clones `from`
 * into a temporary panel under the UI root at baseDepth plus DepthOffset. iTween then moves the
 * clone to the target's world position and scales it to scaleTo over flyTime. When that time has
 * passed, the optional callback gets dlgParam, and the clone and panel are destroyed.
 */
using UnityEngine;
using System.Collections;
using System;

public class UIUtils
{
    /// <summary>
    /// Added to baseDepth so the temporary panel draws above the panel it starts from.
    /// </summary>
    const int DepthOffset = 100;
    const float FlyTime = 1.5f;

    public delegate void FlyIconFinishDelegate(System.Object data);

    public static IEnumerator PlayFlyIcon(GameObject from, GameObject target, int baseDepth, Vector3 scaleTo, float flyTime = FlyTime, FlyIconFinishDelegate dlg = null, System.Object dlgParam = null)
    {
        var flyIconPanel = CreateFlyIconPanel(baseDepth);
        GameObject flyIconObj = CreateCloneObj(from, flyIconPanel.gameObject);

        // The target position is read once, so the clone does not follow a target that moves
        // during the flight.
        var targetPos = target.transform.position;

        iTween.MoveTo(flyIconObj.gameObject, iTween.Hash("position", targetPos, "time", flyTime, "islocal", false, "easeType", "easeInOutQuad"));

        iTween.ScaleTo(flyIconObj.gameObject, iTween.Hash("scale", scaleTo, "time", flyTime, "islocal", true, "easeType", "easeInOutQuad"));

        // The wait matches the tween time, so the callback and cleanup run after the motion has
        // had time to finish.
        yield return new WaitForSeconds(flyTime);

        if (dlg != null)
        {
            dlg(dlgParam);
        }

        GameObject.Destroy(flyIconObj.gameObject);
        GameObject.Destroy(flyIconPanel.gameObject);
    }

    private static UIPanel CreateFlyIconPanel(int baseDepth)
    {
        var flyIconPanel = new GameObject("FlyIconPanel");
        UIPanel p = flyIconPanel.AddComponent<UIPanel>();
        p.gameObject.layer = UIManager.Root.layer;
        p.transform.parent = UIManager.Root.transform;
        p.transform.localScale = new Vector3(1, 1, 1);
        p.transform.localPosition = Vector3.zero;
        p.depth = baseDepth + DepthOffset;

        return p;
    }

    private static GameObject CreateCloneObj(GameObject original, GameObject parent)
    {
        GameObject obj = GameObject.Instantiate(original) as GameObject;
        obj.transform.parent = parent.transform;
        // The clone's local scale is reset to 1 under the new panel, so the scale tween always
        // starts from 1.
        obj.transform.localScale = Vector3.one;
        // The world position is copied after reparenting, so the clone appears exactly over the
        // original.
        obj.transform.position = original.transform.position;

        return obj;
    }
}
