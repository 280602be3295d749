using UnityEngine;

/// <summary>
/// The second layer of the boss bar that shows the health just lost: it holds the bar's value from
/// its last Reset while the front layer drops.
/// </summary>
public class BloodBarDelEffect : MonoBehaviour
{
    public float value = 1f;

    public void Reset()
    {
        UISlider slider = transform.parent != null ? transform.parent.GetComponent<UISlider>() : null;
        if (slider != null)
            value = slider.value;
        UISprite sprite = GetComponent<UISprite>();
        if (sprite != null)
            sprite.fillAmount = value;
    }
}
