/*
 * Puts an invisible clickable button over another widget: SetTarget moves it onto the target and
 * resizes the child button's collider, and each click is forwarded to the target as an OnClick
 * message.
 */
using UnityEngine;

public class InvisibleBtn : MonoBehaviour
{
    public GameObject targetGO;
    
    UIZoomButton btn;
    BoxCollider boxCollider;

    void Awake()
    {
        btn = ObjectUtil.Find<UIZoomButton>("Button", this.transform);
        boxCollider = btn.gameObject.GetComponent<BoxCollider>();
        UIEventListener.Get(btn.gameObject).onClick = ButtonClickHandler;
    }

    protected virtual void ButtonClickHandler(GameObject go)
    {
        if (targetGO != null)
        {
            Debug.Log("click: " + targetGO);
            targetGO.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void SetTarget(GameObject go)
    {
        targetGO = go;
        if (go == null) return;
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(targetGO.transform, true);

        boxCollider.size = bounds.size;

        this.transform.position = go.transform.position;
        Vector3 localPos = this.transform.localPosition;
        // The world position is copied from the target, then only the local depth is forced to 50.
        localPos.z = 50.0f;
        this.transform.localPosition = localPos;
    }

}
