/*
 * Checks a purchase token with a remote server and runs a caller-supplied action only when the
 * reply body is exactly "ok". CheckPayLoad stores the token, action and product name, then
 * restarts the check coroutine. A network error offers a retry that reruns the check with the
 * stored token under a wait dialog whose callback is StopCheckToken. A reply other than "ok" or
 * "no" does nothing.
 */
using UnityEngine;
using System.Collections;

public class ShopingPayLoadCheck : MonoBehaviour {

    public static ShopingPayLoadCheck instance;

    string checkBuyTokenLink = "http://www.game-studio.example/game/iaplog_read.php";

    private string su_token;
    private string productName;

    System.Action func;

    void Awake() {

        instance = this;
    }

    public void CheckPayLoad(System.Action _func, string token, string _productName)
    {
        su_token = token;
        func = _func;
        productName = _productName;
        // Stopping by name first makes a new call replace a pending check instead of running two.
        StopCoroutine("cCheckShopingToken");
        StartCoroutine("cCheckShopingToken", token);
    }

    IEnumerator cCheckShopingToken(string t_ok_en)
    {
        WWW tokenCheckRequest = new WWW(checkBuyTokenLink + "?uID=" + SystemInfo.deviceUniqueIdentifier +"&"+ "key=" + t_ok_en + "&product=" + productName);
        yield return tokenCheckRequest;

        if (tokenCheckRequest.error == null)
        {
            if (tokenCheckRequest.text == "ok")
            {
                func();
            }
            else if (tokenCheckRequest.text == "no")
            {
                DialogBoxController.instance.ShowUnsuccessfulShopingMessage();
            }
        }
        else
        {
            // The retry callback reuses the su_token and productName stored by the last
            // CheckPayLoad.
            DialogBoxController.instance.ShowNoNetMessage(SoomlaBuyItems.instance.NoNetMessageNotext, SoomlaBuyItems.instance.NoNetMessageYesText, StartCheckingShopToken, DialogBoxController.instance.CloseDialogBox);

        }

    }

    void StartCheckingShopToken()
    {
        DialogBoxController.instance.ShowWaitMessage(20, StopCheckToken);

        StopCoroutine("cCheckShopingToken");
        StartCoroutine("cCheckShopingToken", su_token);
    }

    /// <summary>
    /// Halts every coroutine on this component, including the pending check, and shows a connection
    /// error.
    /// </summary>
    public void StopCheckToken()
    {
        StopAllCoroutines();
        DialogBoxController.instance.ShowConnectionErrorMessage();
    }

}
