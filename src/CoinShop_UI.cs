/*
 * Switches between the coin shop's two tabs and sets up its social-follow reward buttons. Start
 * wires each tab button. Opening a tab hides both tab objects, shows one, and sends opposite
 * triggers to the two tab-button animators. ManageSocialMedia_UI reads static claim flags and
 * reward amounts from scr_ContactUs. It only refreshes the buttons and labels when called, so it
 * must be run again after a reward is claimed.
 */
using UnityEngine;
using UnityEngine.UI;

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
        instance = this;
    }

    private void Start()
    {
        coinPacksTabButton.onClick.AddListener(OpenCoinPacksTab);
        freeCoinTabButton.onClick.AddListener(OpenFreeCoinTab);
    }

    public void ManageSocialMedia_UI()
    {
        // While the reward is unclaimed, the button is enabled and the label shows the converted
        // prefix followed by the amount. For example, an amount of 100 gives the prefix plus
        // "100".
        if (!scr_ContactUs.getTelegramReward)
        {
            telegramRewardText.gameObject.SetActive(true);
            telegramButton.interactable = true;
            telegramRewardText.text = Fa.faConvert(socialFollowRewardFa) + scr_ContactUs.telegramReward.ToString();
        }
        else
        {
            // Once the reward is claimed, the button can't be pressed and its label is hidden.
            telegramButton.interactable = false;
            telegramRewardText.gameObject.SetActive(false);
        }
        if (!scr_ContactUs.getInstagramReward)
        {
            instagramRewardText.gameObject.SetActive(true);
            instagramButton.interactable = true;
            instagramRewardText.text = Fa.faConvert(socialFollowRewardFa) + scr_ContactUs.instagramReward.ToString();
        }
        else
        {
            instagramButton.interactable = false;
            instagramRewardText.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Both tabs are hidden first, so exactly one is active after either Open method.
    /// </summary>
    private void CloseAllTabs()
    {
        coinPacksTab.SetActive(false);
        freeCoinTab.SetActive(false);
    }

    public void OpenCoinPacksTab()
    {
        CloseAllTabs();
        coinPacksTab.SetActive(true);
        // Each animator gets a trigger every time, so the two buttons always show opposite states.
        coinPacksTabButtonAnim.SetTrigger(activeTabTrigger);
        freeCoinTabButtonAnim.SetTrigger(deactiveTabTrigger);
    }

    public void OpenFreeCoinTab()
    {
        CloseAllTabs();
        freeCoinTab.SetActive(true);
        coinPacksTabButtonAnim.SetTrigger(deactiveTabTrigger);
        freeCoinTabButtonAnim.SetTrigger(activeTabTrigger);
    }
}
