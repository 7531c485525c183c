/*
 * Opens the website and two social-media links, and grants a one-time coin reward for each social
 * link. The social links first show a wait message and ask InternetConnection for a check; the
 * callback either reports no connection, or closes the dialog, grants the reward if its static
 * flag is still false, refreshes the UI and opens the link.
 */
using UnityEngine;

public class scr_ContactUs : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it is null until this object's Start has run.
    /// </summary>
    public static scr_ContactUs instance = null;

    /// <summary>
    /// Once set, the matching reward is not granted again; the flag is saved through
    /// SaveLoad_Controller when it is set.
    /// </summary>
    public static bool getTelegramReward;
    public static bool getInstagramReward;

    public const int telegramReward = 500;
    public const int instagramReward = 500;
    [Space(8)]
    public string websiteLink = "http://site.example/";
    public string telegramLink = "https://telegram.example/joinchat/group";
    public string instagramLink = "https://instagram.example/account";


    void Start()
    {
        instance = this;
    }

    public void OpenWebSite()
    {
        // An empty link makes the button do nothing; the website opens without a connection check
        // or reward.
        if (websiteLink != string.Empty)
        {
            Application.OpenURL(websiteLink);
        }
    }

    public void OpenTelegram()
    {
        if (telegramLink != string.Empty)
        {
            DialogBoxController.instance.ShowWaitMessage();
            InternetConnection.Instance.CheckConnection(OpenTelegram_After, 6f);
        }
    }

    void OpenTelegram_After(bool isConnected)
    {
        if (isConnected)
        {
            DialogBoxController.instance.CloseDialogBox();

            if (!getTelegramReward)
            {
                // The flag is set and saved before the money is added, so a repeated callback does
                // not pay twice.
                getTelegramReward = true;
                SaveLoad_Controller.instance.SaveTelegramReward();
                PlayerProperty_Controller.instance.AddTotalMoney(telegramReward);
                MenuCanvasController.instance.RefreshTotalMoney();
                SaveLoad_Controller.instance.SaveMoney();
                // The coin message is invoked by name one second later.
                Invoke("ShowGetTelegramRewardMessage", 1);
            }
            // Both UI panels are refreshed whether or not a reward was given.
            CoinShop_UI.instance.ManageSocialMedia_UI();
            ContactUs_UI.instance.ManageSocialMedia_UI();
            Application.OpenURL(telegramLink);
        }
        else
        {
            DialogBoxController.instance.ShowNoNetMessage();
        }
    }

    void ShowGetTelegramRewardMessage()
    {
        DialogBoxController.instance.ShowGetCoinMessage(telegramReward.ToString());
    }

    public void OpenInstagram()
    {
        if (instagramLink != string.Empty)
        {
            DialogBoxController.instance.ShowWaitMessage();
            InternetConnection.Instance.CheckConnection(OpenInstagram_After, 6f);
        }
    }

    public void OpenInstagram_After(bool isConnected)
    {
        if (isConnected)
        {
            DialogBoxController.instance.CloseDialogBox();

            if (!getInstagramReward)
            {
                getInstagramReward = true;
                SaveLoad_Controller.instance.SaveInstagramReward();
                PlayerProperty_Controller.instance.AddTotalMoney(instagramReward);
                MenuCanvasController.instance.RefreshTotalMoney();
                SaveLoad_Controller.instance.SaveMoney();
                Invoke("ShowGetInstagramRewardMessage", 1);
            }
            CoinShop_UI.instance.ManageSocialMedia_UI();
            ContactUs_UI.instance.ManageSocialMedia_UI();
            Application.OpenURL(instagramLink);
        }
        else
        {
            DialogBoxController.instance.ShowNoNetMessage();
        }
    }

    void ShowGetInstagramRewardMessage()
    {
        DialogBoxController.instance.ShowGetCoinMessage(instagramReward.ToString());
    }
}
