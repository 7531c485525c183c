/*
 * Drives one shared message panel. Each Show method turns on dialogBoxObject and chooses which of
 * the three buttons (okey, yes, no) are visible. It fills their labels and the message from
 * inspector strings passed through faConvert, then rewires their onClick listeners. Other scripts
 * reach it through the static instance. Most message methods go through ClearButtonsListeners,
 * which also cancels any timed wait, and many set MenuCanvasController.permitToChangePage to false
 * until CloseDialogBox sets it back to true. The wait panel can start a timer by method name that
 * calls back only if the panel is still open when it fires.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
using UnityEngine.Events;
using UnityEngine.Analytics;

public class DialogBoxController : MonoBehaviour
{
    #region Varibels
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run; callers treat it
    /// as the one shared panel.
    /// </summary>
    public static DialogBoxController instance;
    public GameObject dialogBoxObject;
    public Text messageText;
    public Button okeyButton;
    public Button yesButton;
    public Button noButton;
    [Space(10)]
    public Text okeyButtonText;
    public Text yesButtonText;
    public Text noButtonText;
    [Space(10)]
    public string normalOkeyButtonText;
    public string normalYesButtonText;
    public string normalNoButtonText;

    [Space(10), TextArea]
    public string waitMessageText;
    [Space(10), TextArea]
    public string connectionErrorText;

    [Space(10), TextArea]
    public string noCoinText;
    public string noCoinNoButtonText;
    public string noCoinYesButtonText;

    [Space(10), TextArea]
    public string succesullShopigText;
    [Space(10), TextArea]
    public string unsuccesullShopigText ;

    [Space(10), TextArea]
    public string takeExtraLiveText;
    [Space(10), TextArea]
    public string takeNitroText;
    [Space(10), TextArea]
    public string takeSlowMotionText;
    [Space(10), TextArea]
    public string takeComboText;
    [Space(10), TextArea]
    public string takeCoinText;
    [Space(10), TextArea]
    public string takeCoinMagnetText;
    [Space(10), TextArea]
    public string takeSuperPowerText;

    [Space(10), TextArea]
    public string noNetMessageText;

    [Space(10), TextArea]
    public string getCoinRewardText;

    [Space(10), TextArea]
    public string unsuccessSendFlierText;
    public string retryFlierButtonText;
    public string cancelFlierButtonText;

    [Space(10), TextArea]
    public string flierIsNotAvailableText;

    [Space(10), TextArea]
    public string unsuccessCompeteResultText;
    public string retryCompeteResultButtonText;
    public string cancelCompeteButtonText;

    [Space(10), TextArea]
    public string askToSureAcceptCompetitionText;
    public string sureButtonText;
    public string notSureText;

    [Space(10)]
    public string goForUpdateText;
    public string upgradeLaterText;
    [Space(8)]
    public string storeURL = string.Empty;

    /// <summary>
    /// True only between a ShowWaitMessage call and the next CloseDialogBox, CancelWaitPanel or
    /// ClearButtonsListeners; WaitPanelTimeOut checks it, so a timer that fires after the panel has
    /// moved on does nothing.
    /// </summary>
    private bool waitPanelIsOpen;
    /// <summary>
    /// Callback kept from the timed ShowWaitMessage; it is never cleared on close, so only
    /// waitPanelIsOpen stops a stale one from running.
    /// </summary>
    private UnityAction waitTimeOutFunc;
    #endregion

    private void Start()
    {
        instance = this;
    }

    #region CloseDialogBox
    /// <summary>
    /// Full reset of the panel: it stops the wait timer, allows page changes again and hides the
    /// panel. Button listeners stay attached until the next message that goes through
    /// ClearButtonsListeners removes them.
    /// </summary>
    public void CloseDialogBox()
    {
        waitPanelIsOpen = false;
        // CancelInvoke by string must match the method name WaitPanelTimeOut exactly, or the
        // pending call is not cancelled.
        CancelInvoke("WaitPanelTimeOut");
        MenuCanvasController.permitToChangePage = true;
        dialogBoxObject.SetActive(false);
    }
    #endregion


    #region ShowMessage
    /// <summary>
    /// One-button error notice; unlike most other one-button notices it leaves permitToChangePage
    /// as it is.
    /// </summary>
    public void ShowConnectionErrorMessage()
    {
        dialogBoxObject.SetActive(true);
        messageText.text = connectionErrorText.faConvert();
        okeyButtonText.text = normalOkeyButtonText.faConvert();

        okeyButton.gameObject.SetActive(true);
        yesButton.gameObject.SetActive(false);
        noButton.gameObject.SetActive(false);

        // Listeners are cleared before CloseDialogBox is added, otherwise handlers from an earlier
        // message would also fire on this click.
        ClearButtonsListeners();
        okeyButton.onClick.AddListener(CloseDialogBox);
    }

    /// <summary>
    /// Untimed wait: it shows the wait text with every button hidden, so the user cannot dismiss it
    /// and the caller must close or replace it. Listeners are not cleared here, but the hidden
    /// buttons cannot be clicked.
    /// </summary>
    public void ShowWaitMessage()
    {
        dialogBoxObject.SetActive(true);
        waitPanelIsOpen = true;
      
        messageText.text = waitMessageText.faConvert();

        okeyButton.gameObject.SetActive(false);
        yesButton.gameObject.SetActive(false);
        noButton.gameObject.SetActive(false);

        
        // Drops any countdown left from an earlier timed wait so it cannot fire over this one.
        CancelInvoke("WaitPanelTimeOut");
    }
    /// <summary>
    /// Timed wait: after timeOut seconds WaitPanelTimeOut runs _timeOutFunc unless the panel was
    /// closed or replaced first. Example: ShowWaitMessage(10, f) followed by CloseDialogBox at 4
    /// seconds cancels the invoke, and f never runs. Calling ShowWaitMessage again at 4 seconds
    /// restarts the count, so f runs 10 seconds after the second call.
    /// </summary>
    public void ShowWaitMessage(float timeOut,UnityAction _timeOutFunc)
    {
        dialogBoxObject.SetActive(true);
        waitPanelIsOpen = true;

        messageText.text = waitMessageText.faConvert();

        okeyButton.gameObject.SetActive(false);
        yesButton.gameObject.SetActive(false);
        noButton.gameObject.SetActive(false);

        waitTimeOutFunc = _timeOutFunc;
        
        // Cancelling before Invoke keeps at most one pending timeout.
        CancelInvoke("WaitPanelTimeOut");
        Invoke("WaitPanelTimeOut", timeOut);
    }
    /// <summary>
    /// Stops the timeout without hiding the panel or touching permitToChangePage.
    /// </summary>
    public void CancelWaitPanel()
    {
        waitPanelIsOpen = false;
        CancelInvoke("WaitPanelTimeOut");

    }
    /// <summary>
    /// Target of the string-based Invoke; it runs the callback only when the open flag is set and
    /// the callback is not null.
    /// </summary>
    void WaitPanelTimeOut()
    {
        if(waitPanelIsOpen && waitTimeOutFunc !=null)
        {  waitTimeOutFunc(); }
    }

    /// <summary>
    /// Yes leads to the coin shop through openCoinShop; no just closes.
    /// </summary>
    public void ShowNoCoinMessage()
    {
        dialogBoxObject.SetActive(true);


        okeyButton.gameObject.SetActive(false);
        yesButton.gameObject.SetActive(true);
        noButton.gameObject.SetActive(true);
        yesButtonText.text = noCoinYesButtonText.faConvert();
        noButtonText.text =  noCoinNoButtonText.faConvert();

        messageText.text = noCoinText.faConvert();

        ClearButtonsListeners();
        yesButton.onClick.AddListener(openCoinShop);
        noButton.onClick.AddListener(CloseDialogBox);
       
    }

    /// <summary>
    /// Two-button question whose outcomes belong entirely to the caller. The panel does not close
    /// on its own, so each callback must close it if needed. Page changes are not blocked here.
    /// </summary>
    public void ShowCompeteEnsureQuestion(UnityAction sureButtonFunc,UnityAction notSureButtonFunc)
    {
        dialogBoxObject.SetActive(true);

        ClearButtonsListeners();

        okeyButton.gameObject.SetActive(false);
        yesButton.gameObject.SetActive(true);
        noButton.gameObject.SetActive(true);
        yesButtonText.text = sureButtonText.faConvert();
        noButtonText.text = notSureText.faConvert();

        messageText.text = askToSureAcceptCompetitionText.faConvert();

        yesButton.onClick.AddListener(sureButtonFunc);
        noButton.onClick.AddListener(notSureButtonFunc);

    }

    /// <summary>
    /// Closes first, which restores permitToChangePage, then asks MenuCanvasController to open the
    /// coin shop.
    /// </summary>
    void openCoinShop()
    {
        CloseDialogBox();
        MenuCanvasController.instance.OpenCoinShop();
    }
    void ClearButtonsListeners()
    {
        // Each message that replaces the panel also drops a timed wait's pending timeout.
        CancelWaitPanel();
        okeyButton.onClick.RemoveAllListeners();
        yesButton.onClick.RemoveAllListeners();
        noButton.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// One-button no-network notice; page changes stay blocked until the okey click closes it.
    /// </summary>
    public void ShowNoNetMessage()
    {
        dialogBoxObject.SetActive(true);
        messageText.text = noNetMessageText.faConvert();
        okeyButtonText.text = normalOkeyButtonText.faConvert();

        ClearButtonsListeners();

        okeyButton.gameObject.SetActive(true);
        yesButton.gameObject.SetActive(false);
        noButton.gameObject.SetActive(false);

        MenuCanvasController.permitToChangePage = false;
        okeyButton.onClick.AddListener(CloseDialogBox);
    }
    /// <summary>
    /// Same layout and blocking as ShowNoNetMessage, with the unavailable text.
    /// </summary>
    public void ShowNotAvailableFlier()
    {
        dialogBoxObject.SetActive(true);
        messageText.text = flierIsNotAvailableText.faConvert();
        okeyButtonText.text = normalOkeyButtonText.faConvert();

        ClearButtonsListeners();

        okeyButton.gameObject.SetActive(true);
        yesButton.gameObject.SetActive(false);
        noButton.gameObject.SetActive(false);

        MenuCanvasController.permitToChangePage = false;
        okeyButton.onClick.AddListener(CloseDialogBox);
    }

    /// <summary>
    /// Retry/cancel pair for a failed send. Page changes stay blocked, and neither button closes
    /// the panel by itself, so the callbacks decide what happens next.
    /// </summary>
    public void ShowUnsuccessSendFlierData(UnityAction _retryFunc, UnityAction _cancelFunc)
    {
        dialogBoxObject.SetActive(true);
        messageText.text = unsuccessSendFlierText.faConvert();

        ClearButtonsListeners();

        okeyButton.gameObject.SetActive(false);
        yesButton.gameObject.SetActive(true);
        noButton.gameObject.SetActive(true);
        yesButtonText.text = retryFlierButtonText.faConvert();
        noButtonText.text = cancelFlierButtonText.faConvert();

        yesButton.onClick.AddListener(_retryFunc);
        noButton.onClick.AddListener(_cancelFunc);

        MenuCanvasController.permitToChangePage = false;
    }
    /// <summary>
    /// Same shape as ShowUnsuccessSendFlierData, with the compete texts and callbacks.
    /// </summary>
    public void ShowUnsuccessCompeteResultData(UnityAction _retryFunc, UnityAction _cancelFunc)
    {
        dialogBoxObject.SetActive(true);
        messageText.text = unsuccessCompeteResultText.faConvert();

        ClearButtonsListeners();

        okeyButton.gameObject.SetActive(false);
        yesButton.gameObject.SetActive(true);
        noButton.gameObject.SetActive(true);
        yesButtonText.text = retryCompeteResultButtonText.faConvert();
        noButtonText.text = cancelCompeteButtonText.faConvert();

        yesButton.onClick.AddListener(_retryFunc);
        noButton.onClick.AddListener(_cancelFunc);

        MenuCanvasController.permitToChangePage = false;
    }
    /// <summary>
    /// Overload with labels and actions from the caller. The labels come no then yes, while the
    /// callbacks come yes then no.
    /// </summary>
    public void ShowNoNetMessage(string noText,string yesText, UnityAction yesFunc, UnityAction noFunc)
    {
        dialogBoxObject.SetActive(true);
        messageText.text = noNetMessageText.faConvert();

        ClearButtonsListeners();

        okeyButton.gameObject.SetActive(false);
        yesButton.gameObject.SetActive(true);
        noButton.gameObject.SetActive(true);
        yesButtonText.text = yesText.faConvert();
        noButtonText.text = noText.faConvert();

        yesButton.onClick.AddListener(yesFunc);
        noButton.onClick.AddListener(noFunc);

        MenuCanvasController.permitToChangePage = false;
    }

    /// <summary>
    /// The one-button notices from here through ShowGetCoinMessage share one pattern: clear
    /// listeners, show only okey, block page changes, set the text, and close on click.
    /// </summary>
    public void ShowSuccesfulShopingMessage()
    {
        dialogBoxObject.SetActive(true);
        ClearButtonsListeners();
        okeyButton.gameObject.SetActive(true);
        yesButton.gameObject.SetActive(false);
        noButton.gameObject.SetActive(false);
        MenuCanvasController.permitToChangePage = false;
        messageText.text = succesullShopigText.faConvert();
        okeyButtonText.text = normalOkeyButtonText.faConvert();
        okeyButton.onClick.AddListener(CloseDialogBox);
    }

    public void ShowUnsuccessfulShopingMessage()
    {
        dialogBoxObject.SetActive(true);
        ClearButtonsListeners();
        okeyButton.gameObject.SetActive(true);
        yesButton.gameObject.SetActive(false);
        noButton.gameObject.SetActive(false);
        MenuCanvasController.permitToChangePage = false;
        messageText.text = unsuccesullShopigText.faConvert();
        okeyButtonText.text = normalOkeyButtonText.faConvert();
        okeyButton.onClick.AddListener(CloseDialogBox);
    }

    public void ShowTakeExtraLiveMessage()
    {
        dialogBoxObject.SetActive(true);
        ClearButtonsListeners();
        okeyButton.gameObject.SetActive(true);
        yesButton.gameObject.SetActive(false);
        noButton.gameObject.SetActive(false);
        MenuCanvasController.permitToChangePage = false;
        messageText.text = takeExtraLiveText.faConvert();
        okeyButtonText.text = normalOkeyButtonText.faConvert();
        okeyButton.onClick.AddListener(CloseDialogBox);
    }
    public void ShowTakeSlowMotionMessage()
    {
        dialogBoxObject.SetActive(true);
        ClearButtonsListeners();
        okeyButton.gameObject.SetActive(true);
        yesButton.gameObject.SetActive(false);
        noButton.gameObject.SetActive(false);
        MenuCanvasController.permitToChangePage = false;
        messageText.text = takeSlowMotionText.faConvert();
        okeyButtonText.text = normalOkeyButtonText.faConvert();
        okeyButton.onClick.AddListener(CloseDialogBox);
    }
    public void ShowTakeNitroMessage()
    {
        dialogBoxObject.SetActive(true);
        ClearButtonsListeners();
        okeyButton.gameObject.SetActive(true);
        yesButton.gameObject.SetActive(false);
        noButton.gameObject.SetActive(false);
        MenuCanvasController.permitToChangePage = false;
        messageText.text = takeNitroText.faConvert();
        okeyButtonText.text = normalOkeyButtonText.faConvert();
        okeyButton.onClick.AddListener(CloseDialogBox);
    }
    public void ShowTakeComboMessage()
    {
        dialogBoxObject.SetActive(true);
        ClearButtonsListeners();
        okeyButton.gameObject.SetActive(true);
        yesButton.gameObject.SetActive(false);
        noButton.gameObject.SetActive(false);
        MenuCanvasController.permitToChangePage = false;
        messageText.text = takeComboText.faConvert();
        okeyButtonText.text = normalOkeyButtonText.faConvert();
        okeyButton.onClick.AddListener(CloseDialogBox);
    }
    public void ShowTakeCoinMessage()
    {
        dialogBoxObject.SetActive(true);
        ClearButtonsListeners();
        okeyButton.gameObject.SetActive(true);
        yesButton.gameObject.SetActive(false);
        noButton.gameObject.SetActive(false);
        MenuCanvasController.permitToChangePage = false;
        messageText.text = takeCoinText.faConvert();
        okeyButtonText.text = normalOkeyButtonText.faConvert();
        okeyButton.onClick.AddListener(CloseDialogBox);
    }
    public void ShowTakeCoinMagnetText()
    {
        dialogBoxObject.SetActive(true);
        ClearButtonsListeners();
        okeyButton.gameObject.SetActive(true);
        yesButton.gameObject.SetActive(false);
        noButton.gameObject.SetActive(false);
        MenuCanvasController.permitToChangePage = false;
        messageText.text = takeCoinMagnetText.faConvert();
        okeyButtonText.text = normalOkeyButtonText.faConvert();
        okeyButton.onClick.AddListener(CloseDialogBox);
    }
    public void ShowTakeSuperPowerMessage()
    {
        dialogBoxObject.SetActive(true);
        ClearButtonsListeners();
        okeyButton.gameObject.SetActive(true);
        yesButton.gameObject.SetActive(false);
        noButton.gameObject.SetActive(false);
        MenuCanvasController.permitToChangePage = false;
        messageText.text = takeSuperPowerText.faConvert();
        okeyButtonText.text = normalOkeyButtonText.faConvert();
        okeyButton.onClick.AddListener(CloseDialogBox);
    }
    public void ShowGetCoinMessage(string coinAmount)
    {
        dialogBoxObject.SetActive(true);
        ClearButtonsListeners();
        okeyButton.gameObject.SetActive(true);
        yesButton.gameObject.SetActive(false);
        noButton.gameObject.SetActive(false);
        MenuCanvasController.permitToChangePage = false;
        // coinAmount is appended after a space without going through faConvert, so it is shown
        // exactly as passed.
        messageText.text = getCoinRewardText.faConvert() + " " + coinAmount;
        okeyButtonText.text = normalOkeyButtonText.faConvert();
        okeyButton.onClick.AddListener(CloseDialogBox);
    }



    /// <summary>
    /// One-button message with caller text and action; it leaves permitToChangePage alone and
    /// closes only if okFunc does.
    /// </summary>
    public void ShowCustomeMessage(string text, string okBtnText,UnityAction okFunc)
    {
        dialogBoxObject.SetActive(true);
        ClearButtonsListeners();
        okeyButton.gameObject.SetActive(true);
        yesButton.gameObject.SetActive(false);
        noButton.gameObject.SetActive(false);

        okeyButtonText.text = okBtnText.faConvert();

        messageText.text = text.faConvert();
        okeyButton.onClick.AddListener(okFunc);

    }

    /// <summary>
    /// Labels come no then yes, callbacks yes then no; page changes are not blocked.
    /// </summary>
    public void ShowCustomeMessage(string text,string noBtnText,string yesBtnText,UnityAction yesFunc,UnityAction noFunc)
    {
        dialogBoxObject.SetActive(true);
        ClearButtonsListeners();
        okeyButton.gameObject.SetActive(false);
        yesButton.gameObject.SetActive(true);
        noButton.gameObject.SetActive(true);

        yesButtonText.text = yesBtnText.faConvert();
        noButtonText.text = noBtnText.faConvert();

        messageText.text = text.faConvert();
        yesButton.onClick.AddListener(yesFunc);
        noButton.onClick.AddListener(noFunc);

    }
    /// <summary>
    /// All three buttons are visible at once, each wired to its own callback. The labels come in
    /// the order okey, no, yes, and the callbacks in the order yes, no, okey.
    /// </summary>
    public void ShowCustomeMessage(string text,string okBtnText,string noBtnText,string yesBtnText,UnityAction yesFunc, UnityAction noFunc,UnityAction okFunc)
    {
        dialogBoxObject.SetActive(true);
        ClearButtonsListeners();
        okeyButton.gameObject.SetActive(true);
        yesButton.gameObject.SetActive(true);
        noButton.gameObject.SetActive(true);

        okeyButtonText.text = okBtnText.faConvert();
        yesButtonText.text = yesBtnText.faConvert();
        noButtonText.text = noBtnText.faConvert();

        messageText.text = text.faConvert();
        okeyButton.onClick.AddListener(okFunc);
        yesButton.onClick.AddListener(yesFunc);
        noButton.onClick.AddListener(noFunc);
    }
    /// <summary>
    /// desc comes from the caller; yes goes to the store and no just closes.
    /// </summary>
    public void ShowUpdateGameMessage(string desc)
    {
        dialogBoxObject.SetActive(true);
        ClearButtonsListeners();
        okeyButton.gameObject.SetActive(false);
        yesButton.gameObject.SetActive(true);
        noButton.gameObject.SetActive(true);

        yesButtonText.text = goForUpdateText.faConvert();
        noButtonText.text = upgradeLaterText.faConvert();

        messageText.text = desc.faConvert();
        yesButton.onClick.AddListener(GoForUpdateGame);
        noButton.onClick.AddListener(LaterUpdateGame);
    }

    /// <summary>
    /// Closes through the static instance, then opens storeURL with Application.OpenURL.
    /// </summary>
    public void GoForUpdateGame()
    {
        instance.CloseDialogBox();
        Application.OpenURL(storeURL);
    }
    /// <summary>
    /// Only closes the panel; nothing is stored about the choice.
    /// </summary>
    public void LaterUpdateGame()
    {
        instance.CloseDialogBox();
    }
    #endregion
}
