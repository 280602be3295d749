/*
 * Queues tip strings and shows them one at a time through a single AwardTipsRender spawned under
 * this object. showTips adds a string unless it is already queued. Update spawns the render when
 * nothing is showing and hands it the queue head and timings. When its fade cycle ends, the render
 * calls showNext, which drops the head and either passes the next string to the same render or
 * destroys it and clears isShow, so a later tip spawns a fresh render.
 */
using UnityEngine;
using System.Collections.Generic;

public class AwardTipsManager : MonoBehaviour
{
    //背包已满提示 邮箱已满 删除好友确认
    public enum TipsType
    {
        BagOver,
        MailOver,
        FriendDel,
    }
    /// <summary>
    /// Assigned only in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static AwardTipsManager instance = null;
    public GameObject tipsPrefab;
    bool isShow = false;
    GameObject tipsRender;


    /// <summary>
    /// Passed to each render: a 0.3 s fade-in, a 2.5 s hold counted from the start of the fade-in,
    /// then a 0.3 s fade-out, so each tip lasts about 2.8 s.
    /// </summary>
    float endTime = 0.3f;
    float startTime = 0.3f;
    float durTime = 2.5f;

    private List<string> TypeList = new List<string>();
    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (isShow == false && TypeList.Count > 0)
        {
            tipsRender = NGUITools.AddChild(gameObject, tipsPrefab);
            AwardTipsRender render = tipsRender.GetComponent<AwardTipsRender>();
            render.endTime = endTime;
            render.startTime = startTime;
            render.durTime = durTime;
            render.data = TypeList[0];
            isShow = true;
        }
    }

    GameObject CreateCloneObj(GameObject original, GameObject parent)
    {
        // Makes a clone under parent with unit scale, keeping the original's local position.
        GameObject clone = Instantiate(original) as GameObject;
        clone.transform.parent = parent.transform;
        clone.transform.localScale = Vector3.one;
        clone.transform.localPosition = original.transform.localPosition;
        return clone;
    }

    public void showNext()
    {
        Debug.Log("showNext:" + TypeList.Count);
        // Compares with Unity's null check, so this also returns when the render has already been
        // destroyed.
        if (null == tipsRender)
        {
            return;
        }
        AwardTipsRender render = tipsRender.GetComponent<AwardTipsRender>();
        TypeList.RemoveAt(0);
        if (TypeList.Count > 0)
        {
            render.data = TypeList[0];
        }
        else
        {
            render.remove();
            isShow = false;
        }
    }

    public void showTips(string tips)
    {
        // The check covers the whole queue, including the head on screen, so a string identical to
        // the visible tip is dropped.
        if (TypeList.Contains(tips))
        {
            return;
        }
        TypeList.Add(tips);
    }
}
