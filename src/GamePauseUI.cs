/*
 * Pause panel that stops scaled game time while it is open. It publishes itself in the static
 * instance from open until close. Resume restores time; the two quit buttons close the panel, then
 * run a coroutine that ends the fight and opens an earlier UI. The settings button opens a
 * settings panel without closing this one.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// GUI中暂停面板.
/// </summary>
public class GamePauseUI : BaseGamePauseUI, IForward, IModal
{
    public static GamePauseUI instance;

    protected override void Initialite()
    {
		base.Initialite ();

        instance = this;
        // Setting timeScale to 0 freezes scaled time for the whole game until a handler sets it
        // back.
        Time.timeScale = 0;
    }

    protected override void Terminate()
    {
		base.Terminate ();
        instance = null;
    }

    protected override void ButtonClickHandler(GameObject go)
    {
        if (btn1.gameObject == go)
        {
            // Only this button restores timeScale to 1 before closing.
            Time.timeScale = 1;
            UIManager.Close(this);
        }
        else if (btn2.gameObject == go)
        {
            UIManager.Close(this);
            // The coroutine runs on Main.instance, so it keeps going after this panel is closed.
            Main.instance.StartCoroutine(Quit(false));
        }
        else if (btn3.gameObject == go)
        {
            UIManager.Close(this);
            Main.instance.StartCoroutine(Quit(true));
        }
        else if (btn4.gameObject == go)
        {
            UIManager.Open<SystemSettingUI>();
        }
    }

    private IEnumerator Quit(bool toMain)
    {
        // Waits until Terminate has cleared instance, so the fight is left only once this panel
        // has finished closing.
        while (instance != null)
        {
            yield return new WaitForEndOfFrame();
        }

        yield return Main.instance.StartCoroutine(FightMain.Instance.QuitMidway());
        yield return Main.instance.StartCoroutine(FightMain.Instance.OpenBeforeUI(toMain));
    }

}
