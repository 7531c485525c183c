using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Label-only counterpart of CoinShop_UI's social reward display, with no buttons to toggle.
/// </summary>
public class ContactUs_UI : MonoBehaviour
{
    public static ContactUs_UI instance;
    public Text telegramRewardText;
    public Text instagramRewardText;
    [Space(8f)]
    public string socialFollowRewardFa;

    private void Awake()
    {
        ContactUs_UI.instance = this;
    }

    /// <summary>
    /// Each label is shown with a fixed 500 reward only while that reward is unclaimed.
    /// </summary>
    public void ManageSocialMedia_UI()
    {
        if (!scr_ContactUs.getTelegramReward)
        {
            this.telegramRewardText.gameObject.SetActive(true);
            this.telegramRewardText.text = System.Collections.Fa.faConvert(this.socialFollowRewardFa) + 500.ToString();
        }
        else
            this.telegramRewardText.gameObject.SetActive(false);

        if (!scr_ContactUs.getInstagramReward)
        {
            this.instagramRewardText.gameObject.SetActive(true);
            this.instagramRewardText.text = System.Collections.Fa.faConvert(this.socialFollowRewardFa) + 500.ToString();
        }
        else
            this.instagramRewardText.gameObject.SetActive(false);
    }
}
