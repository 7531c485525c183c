using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Coin shop with two mutually exclusive tabs and follow rewards for Telegram and Instagram.
/// </summary>
public class CoinShop_UI : MonoBehaviour
{
    public static CoinShop_UI instance;
    public GameObject coinPacksTab;
    public GameObject freeCoinTab;
    [Space(8f)]
    public Animator coinPacksTabButtonAnim;
    public Animator freeCoinTabButtonAnim;
    [Space(8f)]
    public Button coinPacksTabButton;
    public Button freeCoinTabButton;
    [Space(8f)]
    public string activeTabTrigger;
    public string deactiveTabTrigger;
    [Space(16f)]
    public Button telegramButton;
    public Button instagramButton;
    public Text telegramRewardText;
    public Text instagramRewardText;
    [Space(8f)]
    public string socialFollowRewardFa;

    private void Awake()
    {
        CoinShop_UI.instance = this;
    }

    private void Start()
    {
        this.coinPacksTabButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OpenCoinPacksTab));
        this.freeCoinTabButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OpenFreeCoinTab));
    }

    /// <summary>
    /// An unclaimed reward shows its label and enables the button, and a claimed one disables the
    /// button and hides the label. The amount is shown as a fixed 500 after the converted prefix
    /// text.
    /// </summary>
    public void ManageSocialMedia_UI()
    {
        if (!scr_ContactUs.getTelegramReward)
        {
            this.telegramRewardText.gameObject.SetActive(true);
            this.telegramButton.interactable = true;
            // The prefix is passed through faConvert before the number is appended, so the digits
            // are not part of the converted text.
            this.telegramRewardText.text = System.Collections.Fa.faConvert(this.socialFollowRewardFa) + 500.ToString();
        }
        else
        {
            this.telegramButton.interactable = false;
            this.telegramRewardText.gameObject.SetActive(false);
        }
        if (!scr_ContactUs.getInstagramReward)
        {
            this.instagramRewardText.gameObject.SetActive(true);
            this.instagramButton.interactable = true;
            this.instagramRewardText.text = System.Collections.Fa.faConvert(this.socialFollowRewardFa) + 500.ToString();
        }
        else
        {
            this.instagramButton.interactable = false;
            this.instagramRewardText.gameObject.SetActive(false);
        }
    }

    private void CloseAllTabs()
    {
        this.coinPacksTab.SetActive(false);
        this.freeCoinTab.SetActive(false);
    }

    public void OpenCoinPacksTab()
    {
        // Hides both tabs first so only the requested one ends up visible.
        this.CloseAllTabs();
        this.coinPacksTab.SetActive(true);
        this.coinPacksTabButtonAnim.SetTrigger(this.activeTabTrigger);
        this.freeCoinTabButtonAnim.SetTrigger(this.deactiveTabTrigger);
    }

    public void OpenFreeCoinTab()
    {
        this.CloseAllTabs();
        this.freeCoinTab.SetActive(true);
        this.coinPacksTabButtonAnim.SetTrigger(this.deactiveTabTrigger);
        this.freeCoinTabButtonAnim.SetTrigger(this.activeTabTrigger);
    }
}
