/*
 * Toggles a check-mark sprite when the child zoom button is clicked, animating it with iTween: it
 * grows in from 0.4 scale when selected and shrinks to 0.05 scale and is then hidden when cleared.
 * SetCheckButton raises the processing flag and only the FadeComplete callback lowers it, so any
 * call made during the 0.15-second tween is ignored. The action code passed to the callback tells
 * FadeComplete whether to hide the sprite once the shrink ends.
 */
using System;
using UnityEngine;

/// <summary>
/// 选中的标志
/// </summary>
public class CheckButton : MonoBehaviour 
{
    //点击打开特殊buffer的按钮
    private UIZoomButton btnCheck;
    //特殊buffer打开之后现实的对勾
    private UISprite checkSpirit;

    private UIEventListener btnCheckListener;

    /// <summary>
    /// True from the start of a tween until FadeComplete runs; while true, SetCheckButton returns
    /// without doing anything.
    /// </summary>
    private bool processing;

    private bool _selected = true;
    /// <summary>
    /// 1 for the grow animation and 2 for the shrink animation; handed to FadeComplete through
    /// oncompleteparams.
    /// </summary>
    private int action; 

    public bool selected
    {
        set
        {
            _selected = value;
        }
        get
        {
            return _selected;
        }
    }

    void Awake()
    {
        // The click handler is wired only when the button is found, but checkSpirit is used later
        // without a null check, so the Sprite child must exist.
        btnCheck = ObjectUtil.Find<UIZoomButton>("ZoomButton", transform);
        
        if (btnCheck != null)
        {
            btnCheckListener = UIEventListener.Get(btnCheck.gameObject);
            btnCheckListener.onClick = ButtonClickHandler;
        }

        checkSpirit = ObjectUtil.Find<UISprite>("ZoomButton/Sprite", transform);

        processing = false;
    }

    void Start()
    {
        // Start runs after Awake, so the initial visibility matches selected, which is true unless
        // it was changed before Start.
        checkSpirit.enabled = _selected;
    }

    void ButtonClickHandler(GameObject go)
    {
        if (go == btnCheck.gameObject)
        {
            SetCheckButton(!_selected);
        }
    }

    /// <summary>
    /// 设置选中标记
    /// </summary>
    /// <param name="isSelected">是否选中</param>
    public void SetCheckButton(bool isSelected)
    {
        if (processing)
        {
            return;
        }

        processing = true;

        _selected = isSelected;

        if (_selected)
        {
            action = 1;

            checkSpirit.enabled = _selected;
            // Resets the scale so that ScaleFrom animates from 0.4 back up to full size, even
            // after an earlier shrink left it at 0.05.
            checkSpirit.transform.localScale = Vector3.one;

            iTween.ScaleFrom(checkSpirit.gameObject,
                            iTween.Hash(
                                        "ignoretimescale", true,
                                        "scale", Vector3.one * 0.4f,
                                        "time", 0.15f,
                                        "onComplete", "FadeComplete",
                                        "oncompletetarget", gameObject,
                                        "oncompleteparams", action,
                                        "easeType", iTween.EaseType.easeOutBack));
        }
        else
        {
            action = 2;
            iTween.ScaleTo(checkSpirit.gameObject, iTween.Hash(
                                                                "ignoretimescale", true,
                                                                "scale", Vector3.one * 0.05f,
                                                                "time", 0.15f,
                                                                "easeType", iTween.EaseType.easeInBack,
                                                                "onComplete", "FadeComplete",
                                                                "oncompleteparams", action,
                                                                "oncompletetarget", gameObject));
        }
    }

    void FadeComplete(object val)
    {
        int action = Convert.ToInt32(val);

        if (action == 2)
        {
            // The sprite is hidden only after the shrink completes, so the shrink stays visible; a
            // grow (action 1) leaves it enabled.
            checkSpirit.enabled = false;
        }

        processing = false;
    }
}
