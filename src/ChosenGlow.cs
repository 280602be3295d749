/*
 * Each frame moves its highlight sprite onto the selected item of targetList, or onto backUpGo
 * when no list is assigned, shifted by offest, and hides the sprite while that target is missing
 * or inactive.
 */
using UnityEngine;

/// <summary>
/// 选中的标志
/// </summary>
public class ChosenGlow : MonoBehaviour
{
    public UILoopDraggablePanel targetList;
    public GameObject backUpGo;
    public object backUpData;
    public Vector3 offest = Vector3.zero;
    public float speed = 0.05f;

    private UISprite mSprite;
    private Transform mTrans;

    void Awake()
    {
        mSprite = GetComponent<UISprite>();
        mSprite.enabled = false;
        mTrans = transform;
    }

    void OnEnable()
    {
        // Hidden on every enable, so it shows again only once Update finds a valid target.
        mSprite.enabled = false;
    }

    void Update()
    {
        bool hasTarget = mSprite.enabled; ;
        GameObject target;

        if (targetList != null)
        {
            target = targetList.curSelectedItem;
        }
        else
        {
            target = backUpGo;
        }

        if (target == null || !target.gameObject.activeSelf)
        {

            mSprite.enabled = false;
        }
        else
        {
            mSprite.enabled = true;
            mTrans.position = target.transform.position + offest;
        }
    }
}
