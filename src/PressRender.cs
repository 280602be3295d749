/*
 * Makes any widget group pressable by fitting a BoxCollider to the bounds of its child widgets at
 * start, adding one if missing. Each press tweens to 99.5% of the start scale over 0.1 s, and
 * release restores it.
 */
using UnityEngine;

public class PressRender : MonoBehaviour
{
    private Vector3 baseScale;
    void Start()
    {
        baseScale = transform.localScale;
        BoxCollider bc = gameObject.GetComponent<BoxCollider>();
        if(bc == null)
        {
            bc = gameObject.AddComponent<BoxCollider>();
        }    
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(transform, true);
        bc.size = bounds.size;
        bc.center = bounds.center;
    }

    void Update()
    {
    
    }

    void OnPress(bool isPressed)
    {
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(transform, true);
        Vector3 scale =  new Vector3((bounds.size.x - 25) / bounds.size.x, (bounds.size.y - 15) / bounds.size.y, 1.0f);
        TweenScale.Begin(gameObject, 0.1f,
        isPressed ? 0.995f * baseScale : baseScale);
    }
}
