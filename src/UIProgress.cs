/*
 * Sizes NGUI sprites so a bar shows a value, with an optional change segment. The setters and both
 * SetValue overloads all lead to UpdateProgress. With no positive change, only ProgressBar shows.
 * With a positive change and a positive value, ProgressBar2 shows the value and ChangeBar2 sits
 * just after it. With a positive change and a value of zero or less, only ChangeBar shows the
 * change. Each width is a fraction of barMaxWidth, clamped and then floored.
 */
using UnityEngine;

/// <summary>
/// 进度条用 UISprite 除 BarBg 以外其他宽都为 237高为 19
/// </summary>
[ExecuteInEditMode]
public class UIProgress : MonoBehaviour {

	[SerializeField]
    private UISprite ProgressBar;
    [SerializeField]
    private UISprite ProgressBar2;
    [SerializeField]
    private UISprite ChangeBar;
    [SerializeField]
    private UISprite ChangeBar2;
    [SerializeField]
    private float _maxValue;
    [SerializeField]
    private float _value;
    [SerializeField]
    private float _changeValue;
    [SerializeField]
    private bool IsGenerate = false;
    [SerializeField]
    private int barMinWidth = 31;
    [SerializeField]
    private int barMaxWidth = 236;
    [SerializeField]
    private int barLeftWidth = 13;
    [SerializeField]
    private int barRightWidth = 18;

    public float MaxValue
    {
        get { return _maxValue; }
        set
        {
            _maxValue = value;
            UpdateProgress();

        }
    }

    public float Value
    {
        get { return _value; }
        set
        {
            _value = value;
            UpdateProgress();
        }
    }

    public float ChangeValue
    {
        get { return _changeValue; }
        set
        {
            _changeValue = value;
            UpdateProgress();
        }
    }

    public void SetValue(float value, float maxValue)
    {
        // A change of 0 hides all the change sprites.
        SetValue(value, 0, maxValue);
    }

    public void SetValue(float value, float changeValue, float maxValue)
    {
        _value = value;
        _maxValue = maxValue;
        _changeValue = changeValue;
        UpdateProgress();
    }

    void UpdateProgress()
    {
        if (ProgressBar == null)
        {
            return;
        }

        bool isPositive = _value > 0;

        if (_changeValue > 0)
        {
            // All three change sprites are needed; without them, the earlier display stays as it
            // was.
            if (ChangeBar == null || ChangeBar2 == null || ProgressBar2 == null)
            {
                return;
            }

            ProgressBar.gameObject.SetActive(false);
            ChangeBar.gameObject.SetActive(!isPositive);
            ChangeBar2.gameObject.SetActive(isPositive);
            ProgressBar2.gameObject.SetActive(isPositive);
            if (isPositive)
            {
                // v1 is at least the left cap and leaves room for the right cap. For max 100,
                // value 50 and change 20 with the defaults: v1=floor(min(118, 218))=118, and
                // v2=floor(165.2)−118=47. ChangeBar2 then starts 118 to the right of ProgressBar2.
                int v1 = Mathf.FloorToInt(Mathf.Max(barLeftWidth, Mathf.Min((_value / _maxValue) * barMaxWidth, barMaxWidth - barRightWidth)));
                int v2 = Mathf.FloorToInt(Mathf.Min(((_value + _changeValue) / _maxValue) * barMaxWidth, barMaxWidth)) - v1;
                ProgressBar2.width = v1;
                ChangeBar2.width = v2;
                Vector3 v = ChangeBar2.transform.localPosition;
                v.x = v1 + ProgressBar2.transform.localPosition.x;
                ChangeBar2.transform.localPosition = v;
            }
            else
            {
                ChangeBar.width = Mathf.FloorToInt(Mathf.Max(barMinWidth, Mathf.Min(barMaxWidth, (_changeValue / _maxValue) * barMaxWidth)));
            }
        }
        else
        {
            if (ChangeBar != null) ChangeBar.gameObject.SetActive(false);
            if (ChangeBar2 != null) ChangeBar2.gameObject.SetActive(false);
            if (ProgressBar2 != null) ProgressBar2.gameObject.SetActive(false);
            // A value of 0 or less hides the bar. Small values are raised to barMinWidth: 5/100
            // gives 11.8, which becomes 31.
            ProgressBar.gameObject.SetActive(isPositive);
            if(ProgressBar.gameObject.activeSelf)
                ProgressBar.width = Mathf.FloorToInt(Mathf.Max(barMinWidth, Mathf.Min(barMaxWidth, (_value / _maxValue) * barMaxWidth)));
        }
    }

}
