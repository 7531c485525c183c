using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reward chest panel: opens with given coin and experience amounts, reveals them once the chest is
/// tapped, credits and saves them, and optionally runs a callback after closing.
/// </summary>
public class ArkPanel_Controller : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last instance to wake is the one other scripts reach.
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
    private bool isArkOpen;
    private UnityEngine.Events.UnityAction<GameMode> afterClosingFunc;

    private void Awake()
    {
        ArkPanel_Controller.instance = this;
    }

    private void Start()
    {
        this.ClosePanelButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ClosePanel));
        this.arkButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OpenArk));
    }

    public void OpenPanel(int coin, int exprience)
    {
        // Clears any callback from an earlier opening so closing this time does not hand control
        // back to a match mode.
        this.afterClosingFunc = null;
        this.coinAmount = coin;
        this.exprienceAmount = exprience;
        this.arkPanel.SetActive(true);
        // The close button stays hidden until the reward reveal finishes, so the panel cannot be
        // shut mid-animation.
        this.ClosePanelButton.gameObject.SetActive(false);
        this.panelAnim.SetTrigger(this.openPanel_trigger);
        ArkPanelSoundController.instance.PlayArkComingSound();
    }

    public void OpenPanel(int coin, int exprience, UnityEngine.Events.UnityAction<GameMode> _afterClosingFunc)
    {
        this.afterClosingFunc = _afterClosingFunc;
        this.coinAmount = coin;
        this.exprienceAmount = exprience;
        this.arkPanel.SetActive(true);
        this.ClosePanelButton.gameObject.SetActive(false);
        this.panelAnim.SetTrigger(this.openPanel_trigger);
        ArkPanelSoundController.instance.PlayArkComingSound();
    }

    public void ClosePanel()
    {
        this.backArkBg.SetActive(false);
        this.leftStraw.SetActive(false);
        this.rightStraw.SetActive(false);
        this.coinText.gameObject.SetActive(false);
        this.exprienceText.gameObject.SetActive(false);
        this.isArkOpen = false;
        this.arkPanel.SetActive(false);
        if (this.afterClosingFunc != null)
            this.Invoke("RunAfterClosingFunc", 0.25f);
        ArkPanelSoundController.instance.PlayCloseButtonClickSound();
    }

    private void RunAfterClosingFunc()
    {
        // The callback is always given GameMode.Compete.
        this.afterClosingFunc(GameMode.Compete);
    }

    public void OpenArk()
    {
        // Guards against a second tap crediting the reward twice; reset only by ClosePanel.
        if (this.isArkOpen)
            return;
        this.StopAllCoroutines();
        this.StartCoroutine("cOpenArk");
        this.isArkOpen = true;
    }

    private IEnumerator cOpenArk()
    {
        WhiteFlash.instance.Flash(0.1f, 0.05f);
        // Waits one frame so the flash starts before the chest animation triggers.
        yield return null;
        this.panelAnim.SetTrigger(this.openArk_trigger);
        this.panelAnim.SetTrigger(this.openStraw_trigger);
        yield return new WaitForSeconds(0.1f);
        ArkPanelSoundController.instance.PlayOpenArkSound();
        yield return new WaitForSeconds(0.4f);
        // Coins and experience together use the NA triggers, and a single reward uses the A
        // triggers. If both are zero, nothing is shown and the close button never reappears.
        if (this.coinAmount > 0)
        {
            if (this.exprienceAmount > 0)
            {
                this.coinText.text = this.coinAmount.ToString();
                this.exprienceText.text = this.exprienceAmount.ToString();
                this.panelAnim.SetTrigger(this.showCoinNA_trigger);
                // The combined path calls AddTotalMoney while the coin-only path calls AddMoney.
                PlayerProperty_Controller.instance.AddTotalMoney(this.coinAmount);
                MenuCanvasController.instance.RefreshTotalMoney();
                yield return new WaitForSeconds(1f);
                this.panelAnim.SetTrigger(this.showExprienceNA_trigger);
                ExprienceController.instance.InstantlyIncreaseExpr(this.exprienceAmount);
                MenuCanvasController.instance.RefreshPlayerRank();
                yield return new WaitForSeconds(1f);
                this.ClosePanelButton.gameObject.SetActive(true);
                ArkPanelSoundController.instance.PlayCloseButtonAppearSound();
            }
            else
            {
                this.coinText.text = this.coinAmount.ToString();
                this.panelAnim.SetTrigger(this.showCoinA_trigger);
                PlayerProperty_Controller.instance.AddMoney(this.coinAmount);
                MenuCanvasController.instance.RefreshTotalMoney();
                yield return new WaitForSeconds(1f);
                this.ClosePanelButton.gameObject.SetActive(true);
                ArkPanelSoundController.instance.PlayCloseButtonAppearSound();
            }
        }
        else if (this.exprienceAmount > 0)
        {
            this.exprienceText.text = this.exprienceAmount.ToString();
            this.panelAnim.SetTrigger(this.showExprienceA_trigger);
            ExprienceController.instance.InstantlyIncreaseExpr(this.exprienceAmount);
            MenuCanvasController.instance.RefreshPlayerRank();
            yield return new WaitForSeconds(1f);
            this.ClosePanelButton.gameObject.SetActive(true);
            ArkPanelSoundController.instance.PlayCloseButtonAppearSound();
        }
        // Saving happens on every path, including when both amounts are zero, but only after the
        // final wait.
        SaveLoad_Controller.instance.SaveMoney();
        SaveLoad_Controller.instance.SaveExprienceProgress();
    }
}
