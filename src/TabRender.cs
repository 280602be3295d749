/*
 * Tab button with a normal and a selected version of its label, icon and background. Selecting a
 * tab cross-fades between them by alpha. Update then enables each widget only while it is at least
 * partly visible. The first selection change snaps instantly, and later ones fade over 0.2 s.
 */
using UnityEngine;

public class TabRender : UITemplate
{
    public UILabel label;
    public UILabel selectLabel;
    public UIWidget icon;
    public UIWidget selectIcon;
    public UIWidget background;
    public UIWidget selectBackground;
    private bool firstSelected;
    private bool oldSelected;
    private static float duration = 0.2f;

    protected override void Initialite()
    {
        // Selected variants start hidden at alpha 0 only in play mode, which leaves edit-mode
        // previews untouched.
        if (Application.isPlaying)
        {
            if (selectBackground != null)
            {
                selectBackground.enabled = false;
                selectBackground.alpha = 0;
            }
            if (selectLabel != null)
            {
                selectLabel.enabled = false;
                selectLabel.alpha = 0;
            }
            if (selectIcon != null)
            {
                selectIcon.enabled = false;
                selectIcon.alpha = 0;
            }
        }
    }

    protected override void Terminate()
    {

    }
    protected override void OnDataChange(object data)
    {
        if(label != null)
        {
            // Both labels show the data's ToString; null data would throw here.
            label.text = data.ToString();
        }
        if (selectLabel != null)
        {
            selectLabel.text = data.ToString();
        }
    }


    protected override void OnSelectChange(bool selected)
    {
        // firstSelected is false only on the first call, so the initial state is applied with zero
        // duration.
        float t = firstSelected ? duration : 0;
        oldSelected = selected;
        if(selectBackground != null)
        {
            TweenAlpha.Begin(selectBackground.gameObject, t, selected ? 1 : 0);
        }
        if(selectLabel != null)
        {
            // The normal label fades out as the selected label fades in; this step runs only when
            // selectLabel exists.
            TweenAlpha.Begin(label.gameObject, t, selected ? 0 : 1);
            TweenAlpha.Begin(selectLabel.gameObject, t, selected ? 1 : 0);
        }
        if (selectIcon != null)
        {
            TweenAlpha.Begin(selectIcon.gameObject, t, selected ? 1 : 0);
        }
        firstSelected = true;
    }

    private void OnPress(bool v)
    {
        if (!v && !selected)
        {
            AudioManager.instance.PlayClip("ui/click");
        }
    }

    private void Update()
    {
        if (selectBackground != null && background!= null)
        {
            // During a fade both versions stay enabled; at alpha 0 or 1 only the visible one
            // remains.
            selectBackground.enabled = selectBackground.alpha > 0;
            background.enabled = selectBackground.alpha < 1;
        }
        if (selectLabel != null && label != null)
        {
            selectLabel.enabled = selectLabel.alpha > 0;
            label.enabled = selectLabel.alpha < 1;
        }

        if (selectIcon != null && icon!= null)
        {
            selectIcon.enabled = selectIcon.alpha > 0;
            icon.enabled = selectIcon.alpha < 1;
            // The icon's alpha is kept as the complement of the selected icon's alpha.
            icon.alpha = 1 - selectIcon.alpha;
        }
    }
}
