/*
 * Shows a score or tax amount on the win or lose text and hides the object after showTime seconds
 * through a coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// 道具-得分动画
/// </summary>
public class MoneySprite : MonoBehaviour {

    public Text WinText;
    public Text LoseText;

    public void ShowTaxMoney(float showTime, long tax)
    {
        gameObject.SetActive(true);
        LoseText.text = Messages.formatBombTax(tax);
        WinText.text = "";
        StartCoroutine(doShowEffect(showTime));

    }

    public void ShowWinMoney(float showTime, long money, bool singleColor = false)
    {
        gameObject.SetActive(true);
        var showPlus = money > 0;
        // Example: 50 gives "+50" on WinText; -30 or 0 goes to LoseText unless singleColor is set.
        var newMoney = ((showPlus)? "+" : "") + money;
        if (singleColor || showPlus)
        {
            WinText.text = newMoney;
            LoseText.text = "";
        }
        else
        {
            LoseText.text = newMoney;
            WinText.text = "";
        }

        // A negative showTime leaves the amount shown with no timed hide.
        if (showTime >= 0)
        {
            StartCoroutine(doShowEffect(showTime));
        }
    }

    IEnumerator doShowEffect(float showTime)
    {
        yield return new WaitForSeconds(showTime);
        gameObject.SetActive(false); 
    }
}
