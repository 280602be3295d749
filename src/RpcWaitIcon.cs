using UnityEngine;

/// <summary>
/// Show and Hide are counted. The icon is created on the first Show and destroyed when the count
/// drops to 0, so every Show needs a matching Hide. Clear resets the count.
/// </summary>
public class RpcWaitIcon : MonoBehaviour
{
    private static int waitNum = 0;
    private static GameObject waitIcon = null;

    void OnDestory()
    {
        waitNum = 0;
    }

    public static void Show()
    {
        ++waitNum;
        if (waitIcon == null)
        {
            // The RPC camera stays off while the icon exists and is turned back on when the icon
            // is destroyed. Without a root the count still rises but no icon is made and the
            // camera is left on; a later Show retries.
            if (UIManager.Root != null){
                UIManager.ToggleRpcCamera(false);
                waitIcon = NGUITools.AddChild(UIManager.Root, Assets.Load("Prefabs/Gui/RpcWaitIcon") as GameObject);
                waitIcon.transform.localScale = Vector3.one * 320;
                NGUITools.AddChild(waitIcon, Assets.Load("Prefabs/Effect/UIEffects/loading") as GameObject);
                NGUITools.SetLayer(waitIcon, LayerMask.NameToLayer("Loading"));
            }
        }
    }

    public static void Hide()
    {
        --waitNum;
        if (waitNum <= 0 && waitIcon != null)
        {
            Destroy(waitIcon);
            waitIcon = null;
            UIManager.ToggleRpcCamera(true);

        }
    }
    /// <summary>
    /// ShowIcon and HideIcon only change visibility and never change the count.
    /// </summary>
    public static void ShowIcon()
    {
        if (waitIcon != null)
        {
            waitIcon.gameObject.SetActive(true);
            UIManager.ToggleRpcCamera(false);
        }
    }
    public static void HideIcon()
    {
        if (waitIcon != null)
        {
            waitIcon.gameObject.SetActive(false);
            UIManager.ToggleRpcCamera(true);
        }
    }

    public static void Clear()
    {
        waitNum = 0;
        if (waitIcon != null)
        {
            Destroy(waitIcon);
            waitIcon = null;
            UIManager.ToggleRpcCamera(true);
        }
        
    }
}
