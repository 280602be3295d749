/*
 * Makes its whole GameObject send clicks to ButtonClickHandler, and leaves both the data-change
 * and click handlers empty.
 */
using UnityEngine;

public class FightPrepareHeroInfo : ChallengeSuccessAwardInfo 
{

    protected override void  Initialite()
    {
        base.Initialite();
        UIEventListener.Get(gameObject).onClick = ButtonClickHandler;
    }
    protected override void OnDataChange(object objData)
    {        

    }
    protected override void ButtonClickHandler(GameObject gameObj)
	{
	}
}
