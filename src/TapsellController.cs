/*
 * Connects the rewarded-video ad SDK to the shop's item buttons and the menu's coin button. Start
 * wires the coin button, initialises the SDK on Android only, disables every ad button and asks
 * whether a video is ready; the answer lands in the static videoAvailable flag when the SDK calls
 * back. Each WatchVideoFor method shows a video and, in its callback, grants the reward only when
 * award is above zero. It then saves the reward, refreshes the UI, locks the related buttons and
 * starts a cooldown timestamp on CountDownTimer. The Show/Hide and Active/Deactive methods switch
 * buttons between their ad-ready and waiting looks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class TapsellController : MonoBehaviour {
    /// <summary>
    /// Only the CheckVideoAvailable callback writes videoAvailable. This class only ever clears
    /// canWatchVideoCoin, after a coin reward, and never sets it true.
    /// </summary>
    public static bool videoAvailable, canWatchVideoCoin;

    /// <summary>
    /// Assigned in Awake, so it is already set when other components run their Start methods.
    /// </summary>
    public static TapsellController instance = null;

    /// <summary>
    /// Six item buttons, each paired by position with one time icon and one video icon below.
    /// HideItemsVideoButtons and ShowItemsVideoButtons always switch all six together.
    /// </summary>
    [Space(8)]
    public Button extraLiveWatchVideoButton;
    public Button slowMotionWatchVideoButton;
    public Button nitroWatchVideoButton;
    public Button comboWatchVideoButton;
    public Button coinMagnetWatchVideoButton;
    public Button superPowerWatchVideoButton;

    /// <summary>
    /// Start adds WatchVideoForCoin as this button's click listener; the item buttons get no
    /// listener in this class.
    /// </summary>
    [Space(8)]
    public Button mainCoinWatchVideoButton;

    /// <summary>
    /// A time icon is shown while its item button waits on the cooldown; the matching video icon
    /// below replaces it when the button is ready.
    /// </summary>
    [Space(8)]
    public GameObject extraLiveTimeIcon;
    public GameObject slowMoTimeIcon;
    public GameObject nitroTimeIcon;
    public GameObject comboTimeIcon;
    public GameObject coinMagnetTimeIcon;
    public GameObject superPowerTimeIcon;

    [Space(8)]
    public GameObject extraLiveVideoIcon;
    public GameObject slowMoVideoIcon;
    public GameObject nitroVideoIcon;
    public GameObject comboVideoIcon;
    public GameObject coinMagnetVideoIcon;
    public GameObject superPowerVideoIcon;
    /// <summary>
    /// These sprites are swapped onto each item button's Image so that a disabled button also looks
    /// disabled. The Image is looked up with GetComponent on every call.
    /// </summary>
    [Space(8)]
    public Sprite videoButtonActiveSpr;
    public Sprite videoButtonInactiveSpr;

    /// <summary>
    /// Coins granted per coin video; a value set in the inspector replaces this default of 200.
    /// </summary>
    public int coinReward = 200;

    void Awake() {
        instance = this;

    }

    /// <summary>
    /// The listener is added before the coin button is disabled, so the click is wired but cannot
    /// fire until ActiveCoinVideoButtons runs. All six item buttons also start disabled until
    /// ShowItemsVideoButtons is called.
    /// </summary>
    void Start() {
        mainCoinWatchVideoButton.onClick.AddListener(WatchVideoForCoin);
        // The SDK is initialised only on Android. On other platforms the WatchVideoFor methods
        // still call into it, but CheckVideoAvailable does nothing.
        if (Application.platform == RuntimePlatform.Android) {
            DeveloperInterface.getInstance().init("YOUR_TAPSELL_APP_KEY");
        }
        DeactiveCoinVideoButtons();
        HideItemsVideoButtons();
        CheckVideoAvailable();
    }

    #region Show Ad & AfterAd functions
    /// <summary>
    /// Unlike the other rewards, this one refreshes availability even when award is zero, so a
    /// skipped or failed video still updates videoAvailable. It touches no item button or cooldown.
    /// </summary>
    public void WatchVideoForTicket() {
        DeveloperInterface.getInstance().showNewVideo(0, 0, (connected, isAvailable, award) => {
           
            if (award > 0) {
                TicketSystem_Controller.instance.FreeBuyTicket();
                TicketSystem_Controller.instance.ShowTakeTicketMessage();
                Analytics.CustomEvent("WatchVideo", new Dictionary<string, object>() { { "WatchForTicket", 1 } });
            }
            CheckVideoAvailable();

           
        });
    }
    public void WatchVideoForLive() {
        DeveloperInterface.getInstance().showNewVideo(0, 0, (connected, isAvailable, award) => {
            // A reward adds one extra life and saves it before the shop text is refreshed. It then
            // locks all six item buttons, not only this one, and stamps the shared item cooldown
            // through CountDownTimer.
            if (award > 0) {
                PlayerProperty_Controller.instance.AddExtraLive(1);
                SaveLoad_Controller.instance.SaveExtraLive();
                ItemShopController.instance.ManagePlayerItemText_Shop();
                HideItemsVideoButtons();
                CountDownTimer.instance.SetTimeStampForItems();
                DialogBoxController.instance.ShowTakeExtraLiveMessage();

                // CheckVideoAvailable runs only inside the reward branch, so after a video with no
                // award, videoAvailable keeps its old value.
                Analytics.CustomEvent("WatchVideo", new Dictionary<string, object>() { { "WatchForLive", 1 } });
                CheckVideoAvailable();
            }
        });
    }
    /// <summary>
    /// Same sequence as the extra-life reward, for one slow-motion item. The nitro, coin magnet,
    /// super power and combo methods repeat it with their own add, save and message calls.
    /// </summary>
    public void WatchVideoForSlowMotion() {
        DeveloperInterface.getInstance().showNewVideo(0, 0, (connected, isAvailable, award) => {
            if (award > 0) {
                PlayerProperty_Controller.instance.AddSlowMotion(1);
                SaveLoad_Controller.instance.SaveSlowMotionItem();
                ItemShopController.instance.ManagePlayerItemText_Shop();
                HideItemsVideoButtons();
                CountDownTimer.instance.SetTimeStampForItems();
                DialogBoxController.instance.ShowTakeSlowMotionMessage();

                Analytics.CustomEvent("WatchVideo", new Dictionary<string, object>() { { "WatchForSlowMo", 1 } });
                CheckVideoAvailable();
            }
        });
    }
    public void WatchVideoForNitro() {
        DeveloperInterface.getInstance().showNewVideo(0, 0, (connected, isAvailable, award) => {
            if (award > 0) {
                PlayerProperty_Controller.instance.AddNitroItem(1);
                SaveLoad_Controller.instance.SaveNitroItem();
                ItemShopController.instance.ManagePlayerItemText_Shop();
                HideItemsVideoButtons();
                CountDownTimer.instance.SetTimeStampForItems();
                DialogBoxController.instance.ShowTakeNitroMessage();

                Analytics.CustomEvent("WatchVideo", new Dictionary<string, object>() { { "WatchForNitro", 1 } });
                CheckVideoAvailable();
            }
        });
    }
    public void WatchVideoForCoinMagnet() {
        DeveloperInterface.getInstance().showNewVideo(0, 0, (connected, isAvailable, award) => {
            if (award > 0) {
                PlayerProperty_Controller.instance.AddCoinMagnet(1);
                SaveLoad_Controller.instance.SaveCoinMagnetItem();
                ItemShopController.instance.ManagePlayerItemText_Shop();
                HideItemsVideoButtons();
                CountDownTimer.instance.SetTimeStampForItems();
                DialogBoxController.instance.ShowTakeCoinMagnetText();

                Analytics.CustomEvent("WatchVideo", new Dictionary<string, object>() { { "WatchForCoinMagnet", 1 } });
                CheckVideoAvailable();
            }
        });
    }
    public void WatchVideoForSuperPower() {
        DeveloperInterface.getInstance().showNewVideo(0, 0, (connected, isAvailable, award) => {
            if (award > 0) {
                PlayerProperty_Controller.instance.AddSuperPower(1);
                SaveLoad_Controller.instance.SaveSuperPowerItem();
                ItemShopController.instance.ManagePlayerItemText_Shop();
                HideItemsVideoButtons();
                CountDownTimer.instance.SetTimeStampForItems();
                DialogBoxController.instance.ShowTakeSuperPowerMessage();

                Analytics.CustomEvent("WatchVideo", new Dictionary<string, object>() { { "WatchForSuperPower", 1 } });
                CheckVideoAvailable();
            }
        });

    }
    public void WatchVideoForCombo() {
        DeveloperInterface.getInstance().showNewVideo(0, 0, (connected, isAvailable, award) => {
            if (award > 0) {
                PlayerProperty_Controller.instance.AddComboItem(1);
                SaveLoad_Controller.instance.SaveComboItem();
                ItemShopController.instance.ManagePlayerItemText_Shop();
                HideItemsVideoButtons();
                CountDownTimer.instance.SetTimeStampForItems();
                DialogBoxController.instance.ShowTakeComboMessage();

                Analytics.CustomEvent("WatchVideo", new Dictionary<string, object>() { { "WatchForComboPlus", 1 } });
                CheckVideoAvailable();
            }
        });

    }
    public void WatchVideoForCoin() {
        DeveloperInterface.getInstance().showNewVideo(0, 0, (connected, isAvailable, award) => {
            if (award > 0) {
                // Adds coinReward, which is 200 unless set in the inspector, and saves the money
                // before the menu total is refreshed.
                PlayerProperty_Controller.instance.AddMoney(coinReward);
                SaveLoad_Controller.instance.SaveMoney();
                MenuCanvasController.instance.RefreshTotalMoney();
                // A coin reward locks only the coin button, both through WatchVideoCoinButtonCtrl
                // and directly. It stamps a coin cooldown separate from the item cooldown and
                // leaves the item buttons as they are.
                WatchVideoCoinButtonCtrl.instance.ActiveVideoCoinButton(false);
                DeactiveCoinVideoButtons();
				CountDownTimer.instance.SetTimeStampForCoin ();
				Assets.SimpleAndroidNotifications.LocalNotifManager.instance.SetWatchVideoCoinNotif ();
                canWatchVideoCoin = false;
                DialogBoxController.instance.ShowTakeCoinMessage();

                Analytics.CustomEvent("WatchVideo", new Dictionary<string, object>() { { "WatchForCoin", 1 } });
                CheckVideoAvailable();
            }
        });

    } 
    #endregion

    #region ItemBtnEnableDisable functions
    /// <summary>
    /// Puts all six item buttons in the waiting state: non-interactable, inactive sprite, time icon
    /// on and video icon off. There is no tutorial check here, so it applies even while the
    /// tutorial flags that ShowItemsVideoButtons tests are set.
    /// </summary>
    public void HideItemsVideoButtons() {
        extraLiveWatchVideoButton.interactable = false;
        slowMotionWatchVideoButton.interactable = false;
        nitroWatchVideoButton.interactable = false;
        comboWatchVideoButton.interactable = false;
        coinMagnetWatchVideoButton.interactable = false;
        superPowerWatchVideoButton.interactable = false;

        extraLiveWatchVideoButton.transform.GetComponent<Image>().sprite = videoButtonInactiveSpr;
        slowMotionWatchVideoButton.transform.GetComponent<Image>().sprite = videoButtonInactiveSpr;
        nitroWatchVideoButton.transform.GetComponent<Image>().sprite = videoButtonInactiveSpr;
        comboWatchVideoButton.transform.GetComponent<Image>().sprite = videoButtonInactiveSpr;
        coinMagnetWatchVideoButton.transform.GetComponent<Image>().sprite = videoButtonInactiveSpr;
        superPowerWatchVideoButton.transform.GetComponent<Image>().sprite = videoButtonInactiveSpr;

        extraLiveTimeIcon.SetActive(true);
        slowMoTimeIcon.SetActive(true);
        nitroTimeIcon.SetActive(true);
        comboTimeIcon.SetActive(true);
        coinMagnetTimeIcon.SetActive(true);
        superPowerTimeIcon.SetActive(true);

        extraLiveVideoIcon.SetActive(false);
        slowMoVideoIcon.SetActive(false);
        nitroVideoIcon.SetActive(false);
        comboVideoIcon.SetActive(false);
        coinMagnetVideoIcon.SetActive(false);
        superPowerVideoIcon.SetActive(false);

    }
    public void ShowItemsVideoButtons() {
        // While either tutorial flag is set, the call does nothing and the buttons keep whatever
        // state they already had.
        if (!UITutorialCtrl.startUITutorial && !UITutorialCtrl.singlePlayerUiTut) {
            extraLiveWatchVideoButton.interactable = true;
            slowMotionWatchVideoButton.interactable = true;
            nitroWatchVideoButton.interactable = true;
            comboWatchVideoButton.interactable = true;
            coinMagnetWatchVideoButton.interactable = true;
            superPowerWatchVideoButton.interactable = true;

            extraLiveWatchVideoButton.transform.GetComponent<Image>().sprite = videoButtonActiveSpr;
            slowMotionWatchVideoButton.transform.GetComponent<Image>().sprite = videoButtonActiveSpr;
            nitroWatchVideoButton.transform.GetComponent<Image>().sprite = videoButtonActiveSpr;
            comboWatchVideoButton.transform.GetComponent<Image>().sprite = videoButtonActiveSpr;
            coinMagnetWatchVideoButton.transform.GetComponent<Image>().sprite = videoButtonActiveSpr;
            superPowerWatchVideoButton.transform.GetComponent<Image>().sprite = videoButtonActiveSpr;

            extraLiveTimeIcon.SetActive(false);
            slowMoTimeIcon.SetActive(false);
            nitroTimeIcon.SetActive(false);
            comboTimeIcon.SetActive(false);
            coinMagnetTimeIcon.SetActive(false);
            superPowerTimeIcon.SetActive(false);

            extraLiveVideoIcon.SetActive(true);
            slowMoVideoIcon.SetActive(true);
            nitroVideoIcon.SetActive(true);
            comboVideoIcon.SetActive(true);
            coinMagnetVideoIcon.SetActive(true);
            superPowerVideoIcon.SetActive(true);
        }
    } 
    /// <summary>
    /// The only place in this class that makes the coin button interactable; Start and a coin
    /// reward both turn it off.
    /// </summary>
    public void ActiveCoinVideoButtons() {
        mainCoinWatchVideoButton.interactable = true;
    }
    public void DeactiveCoinVideoButtons() {
        mainCoinWatchVideoButton.interactable = false;
    }
    #endregion


    /// <summary>
    /// The check is asynchronous: videoAvailable changes when the SDK calls back, not when this
    /// method returns, so code reading it right afterwards may see the previous value. Off Android
    /// it is never written and keeps its last value, which is false by default.
    /// </summary>
    public void CheckVideoAvailable() {
        if (Application.platform == RuntimePlatform.Android) {
            DeveloperInterface.getInstance().checkCtaAvailability(0, 0, (connected, isAvailable) => {
                videoAvailable = isAvailable;
            });
        }
    }
}
