/*
 * Applies the same claim-flag check as the coin shop to the two contact-page reward labels. Only
 * the labels change here, with no buttons, and the check runs only when ManageSocialMedia_UI is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContactUs_UI : MonoBehaviour
{
    public static ContactUs_UI instance;
    public Text telegramRewardText;
    public Text instagramRewardText;
    [Space(8f)]
    public string socialFollowRewardFa;

    private void Awake()
    {
        instance = this;
    }

    public void ManageSocialMedia_UI()
    {
        // The label shows the converted prefix plus the amount only while the reward is unclaimed.
        if (!scr_ContactUs.getTelegramReward)
        {
            telegramRewardText.gameObject.SetActive(true);
            telegramRewardText.text = Fa.faConvert(socialFollowRewardFa) + scr_ContactUs.telegramReward.ToString();
        }
        else
            telegramRewardText.gameObject.SetActive(false);

        if (!scr_ContactUs.getInstagramReward)
        {
            instagramRewardText.gameObject.SetActive(true);
            instagramRewardText.text = Fa.faConvert(socialFollowRewardFa) + scr_ContactUs.instagramReward.ToString();
        }
        else
            instagramRewardText.gameObject.SetActive(false);
    }
}
