/*
 * Lets the player choose a nickname. The input starts with a random name from StaticData, is
 * cleaned on every change, and is sent with RpcSetnickname from one of two buttons. setType picks
 * which buttons and which price text are shown, and the type it stores is also passed to the
 * request sent from the rename button.
 */
using UnityEngine;

public class NickNameInput:UIInput
{
    public NickNameInput()
    {

    }
}

public class NickNameUI : BaseNickNameUI, IForward, IModal
{
    public static NickNameUI instance = null;
    public bool setNickNameDone = false;
    /// <summary>
    /// Set by setType: 1 shows btnClose and the price text 10, and any other value shows btnClose2,
    /// btnRetName and the price text 100.
    /// </summary>
    int type;
    protected override void Initialite()
    {
        base.Initialite();
        instance = this;
        setNickNameDone = false;
        input.value = StaticData.Instance.GetRandomNick();
        // DealName runs on each change of the input text, so typed or pasted text is trimmed as it
        // arrives.
        EventDelegate.Add(input.onChange, DealName);
    }

    public void setType(int _type)
    {
        this.type = _type;
        if (type == 1)
        {
            btnClose.gameObject.SetActive(true);
            btnClose2.gameObject.SetActive(false);
            btnRetName.gameObject.SetActive(false);
            refreshPrice.text = "10";
        }
        else
        {
            btnClose.gameObject.SetActive(false);
            btnClose2.gameObject.SetActive(true);
            btnRetName.gameObject.SetActive(true);
            refreshPrice.text = "100";
        }
    }

    protected override void Terminate()
    {
        instance = null;
        base.Terminate();
    }

    public void DealName()
    {
        string tempstr = input.value;
        tempstr = tempstr.Replace(" ", string.Empty);
        // Every space is removed first, then characters are dropped from the end until the
        // weighted length is at most 12; e.g. "ab" followed by six characters above 255 weighs 2 +
        // 12 = 14, and one trim leaves 12.
        while (getStringLength(tempstr) > 12)
        {
            tempstr = tempstr.Substring(0, tempstr.Length - 1);
        }
        input.value = tempstr;
    }


    /// <summary>
    /// Characters above code 255 count as 2 and the rest as 1, so the limit of 12 allows twelve
    /// Latin-1 characters or six wider ones.
    /// </summary>
    int getStringLength(string str)
    {
        int temp = 0;
        foreach (char chr in str)
        {
            if (chr > 255)
            {
                temp = temp + 2;
            }
            else
            {
                temp = temp + 1;
            }
        }   
        return temp;
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj == dice.gameObject)
        {
            input.value = StaticData.Instance.GetRandomNick();
        }
        else if (gameObj == btnClose.gameObject)
        {
            string nick = input.value;
            if (string.IsNullOrEmpty(nick))
            {
                UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("nickNameLengthAlert1"));
                return;
            }
            // This path has no cash check and does not close the window, and it always sends type
            // 1.
            Main.instance.StartCoroutine(new RpcSetnickname(nick, 1).GetRequestEnum());

        }
        else if (gameObj == btnClose2.gameObject)
        {
            UIManager.Close(this);
        }
        else if (gameObj == btnRetName.gameObject)
        {
            string nick = input.value;
            if (string.IsNullOrEmpty(nick))
            {
                UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("nickNameLengthAlert1"));
                return;
            }
            // The request is sent and the window closed only when CheckPrice passes for 100 user
            // cash; otherwise nothing is sent and the window stays open.
            if (Profile.Instance.CheckPrice(UserItemDataBase.CATEGORY_USER, UserItemDataBase.USER_CASH, 100, false))
            {
                Main.instance.StartCoroutine(new RpcSetnickname(nick, this.type).GetRequestEnum());
                UIManager.Close(this);
            }

        }
    }


}
