/*
 * Runs a reward panel that shows coin and experience gains. OpenPanel stores the amounts, shows
 * the panel with the close button hidden, and plays the opening animation and sound. Pressing the
 * ark button starts cOpenArk, which flashes, plays the ark animations, reveals and credits each
 * positive amount, shows the close button and saves. ClosePanel hides what the sequence revealed
 * and resets the open flag. If a callback was given, ClosePanel also runs it 0.25 s later. The
 * panel relies on singleton controllers being set before use.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ArkPanel_Controller : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awakened instance is the one other code reaches.
    /// </summary>
    public static ArkPanel_Controller instance;
    public GameObject arkPanel;
    public GameObject backArkBg;
    public GameObject leftStraw;
    public GameObject rightStraw;
    [Space(8f)]
    public Text coinText;
    public Text exprienceText;
    [Space(8f)]
    public Button ClosePanelButton;
    public Button arkButton;
    [Space(8f)]
    public Animator panelAnim;
    [Space(8f)]
    public string openPanel_trigger;
    public string openArk_trigger;
    public string openStraw_trigger;
    public string showCoinNA_trigger;
    public string showCoinA_trigger;
    public string showExprienceNA_trigger;
    public string showExprienceA_trigger;
    private int coinAmount;
    private int exprienceAmount;
    /// <summary>
    /// Stops OpenArk from running the reward sequence twice. Only ClosePanel clears it.
    /// </summary>
    private bool isArkOpen;
    /// <summary>
    /// Optional callback run after closing. Each OpenPanel overload overwrites it, so a callback
    /// from an earlier opening is never reused.
    /// </summary>
    private UnityEngine.Events.UnityAction<GameMode> afterClosingFunc;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        ClosePanelButton.onClick.AddListener(ClosePanel);
        arkButton.onClick.AddListener(OpenArk);
    }

    public void OpenPanel(int coin, int exprience)
    {
        // Cleared here because ClosePanel does not reset it.
        afterClosingFunc = null;
        coinAmount = coin;
        exprienceAmount = exprience;
        arkPanel.SetActive(true);
        // The close button stays hidden until cOpenArk has revealed the rewards.
        ClosePanelButton.gameObject.SetActive(false);
        panelAnim.SetTrigger(openPanel_trigger);
        ArkPanelSoundController.instance.PlayArkComingSound();
    }

    public void OpenPanel(int coin, int exprience, UnityEngine.Events.UnityAction<GameMode> _afterClosingFunc)
    {
        afterClosingFunc = _afterClosingFunc;
        coinAmount = coin;
        exprienceAmount = exprience;
        arkPanel.SetActive(true);
        ClosePanelButton.gameObject.SetActive(false);
        panelAnim.SetTrigger(openPanel_trigger);
        ArkPanelSoundController.instance.PlayArkComingSound();
    }

    public void ClosePanel()
    {
        // Hides the pieces the animations turned on, so the next opening starts with them hidden.
        backArkBg.SetActive(false);
        leftStraw.SetActive(false);
        rightStraw.SetActive(false);
        coinText.gameObject.SetActive(false);
        exprienceText.gameObject.SetActive(false);
        isArkOpen = false;
        arkPanel.SetActive(false);
        if (afterClosingFunc != null)
            Invoke("RunAfterClosingFunc", 0.25f);
        ArkPanelSoundController.instance.PlayCloseButtonClickSound();
    }

    private void RunAfterClosingFunc()
    {
        afterClosingFunc(GameMode.Compete);
    }

    public void OpenArk()
    {
        // Repeated taps return here, so the rewards are never credited twice for one opening.
        if (isArkOpen)
            return;
        // Any coroutine still running on this component is stopped before the sequence starts
        // again by name.
        StopAllCoroutines();
        StartCoroutine("cOpenArk");
        isArkOpen = true;
    }

    private IEnumerator cOpenArk()
    {
        WhiteFlash.instance.Flash(0.1f, 0.05f);
        // Waits one frame after starting the flash, then fires both ark triggers.
        yield return null;
        panelAnim.SetTrigger(openArk_trigger);
        panelAnim.SetTrigger(openStraw_trigger);
        yield return new WaitForSeconds(0.1f);
        ArkPanelSoundController.instance.PlayOpenArkSound();
        // The sound plays 0.1 s after the triggers, and the rewards appear 0.5 s after them.
        yield return new WaitForSeconds(0.4f);
        // There are three cases. With both amounts positive, coins show with the NA trigger,
        // experience follows 1 s later, and the close button appears after another 1 s. With coins
        // only, or experience only, the A trigger is used and the close button appears after 1 s.
        // For example, coin 50 and experience 0 take the second branch and call AddMoney(50).
        if (coinAmount > 0)
        {
            if (exprienceAmount > 0)
            {
                coinText.text = coinAmount.ToString();
                exprienceText.text = exprienceAmount.ToString();
                panelAnim.SetTrigger(showCoinNA_trigger);
                // The money is credited as the amount is shown, not when the panel closes.
                PlayerProperty_Controller.instance.AddTotalMoney(coinAmount);
                MenuCanvasController.instance.RefreshTotalMoney();
                yield return new WaitForSeconds(1f);
                panelAnim.SetTrigger(showExprienceNA_trigger);
                ExprienceController.instance.InstantlyIncreaseExpr(exprienceAmount);
                MenuCanvasController.instance.RefreshPlayerRank();
                yield return new WaitForSeconds(1f);
                ClosePanelButton.gameObject.SetActive(true);
                ArkPanelSoundController.instance.PlayCloseButtonAppearSound();
            }
            else
            {
                coinText.text = coinAmount.ToString();
                panelAnim.SetTrigger(showCoinA_trigger);
                PlayerProperty_Controller.instance.AddMoney(coinAmount);
                MenuCanvasController.instance.RefreshTotalMoney();
                yield return new WaitForSeconds(1f);
                ClosePanelButton.gameObject.SetActive(true);
                ArkPanelSoundController.instance.PlayCloseButtonAppearSound();
            }
        }
        else if (exprienceAmount > 0)
        {
            exprienceText.text = exprienceAmount.ToString();
            panelAnim.SetTrigger(showExprienceA_trigger);
            ExprienceController.instance.InstantlyIncreaseExpr(exprienceAmount);
            MenuCanvasController.instance.RefreshPlayerRank();
            yield return new WaitForSeconds(1f);
            ClosePanelButton.gameObject.SetActive(true);
            ArkPanelSoundController.instance.PlayCloseButtonAppearSound();
        }
        // Both saves run after every branch, including when neither amount is positive.
        SaveLoad_Controller.instance.SaveMoney();
        SaveLoad_Controller.instance.SaveExprienceProgress();
    }
}
