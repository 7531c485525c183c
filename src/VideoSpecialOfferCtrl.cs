/*
 * Offers the player a one-off reward for watching a video. Each check may roll to show an offer
 * button, picks a reward by a weighted second roll, and wires the accept button to the matching
 * watch method. The chance to show grows after each missed roll and drops back to its base after a
 * shown offer. Accepting closes the panel, hides the button and starts a cooldown counted in later
 * checks, then the video callback grants, saves and announces the reward only when it reports an
 * award above zero. The static counter and haveOffer flag outlive this instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Analytics;
public class VideoSpecialOfferCtrl : MonoBehaviour
{

    /// <summary>
    /// Set in Awake to the most recent instance.
    /// </summary>
    public static VideoSpecialOfferCtrl instance = null;
    /// <summary>
    /// Calls of CheckSpecialOfferAvailable still to skip; each failing call decrements it, so it
    /// can fall below zero. Being static it persists across instances.
    /// </summary>
    public static int noVideoSessionCounter = 0;
    /// <summary>
    /// True from the moment an offer button is shown until one of the watch methods runs; closing
    /// the panel leaves it set.
    /// </summary>
    public static bool haveOffer = false;
    public GameObject specialOfferPanel;
    public Image offerImage;
    public Text offerDescrip;
    public Button cancelButton;
    public Button acceptButton;
    public Button watchOfferButton;

    [Space(9)]
    public float baseShowChance = 0.02f;
    public float additiveShowChance = 0.01f;
    public float maximumShowChance = 0.5f;
    /// <summary>
    /// Current show chance, set to the base in Start and reset to it after each shown offer.
    /// </summary>
    private float showChance;
    /// <summary>
    /// Value the cooldown counter is set to after an offer is accepted.
    /// </summary>
    public int nextOfferSession = 5;


    [Space(9)]
    public float coinOfferChance = 0.1f;
    public float extraLiveOfferChance = 0.1f;
    public float coinMagnetOfferChance = 0.1f;
    public float slowMoOfferChance = 0.1f;
    public float superPowerOfferChance = 0.1f;
    public float nitroOfferChance = 0.1f;


    [Space(9)]
    public int coinRewardAmount = 1000;
    public int extraLiveRewardAmount = 2;
    public int coinMagnetRewardAmount = 2;
    public int nitroRewardAmount = 2;
    public int superPowerRewardAmount = 2;
    public int slowMoRewardAmount = 2;
    /// <summary>
    /// Weights for the current roll: the configured weight, or zero when the item is locked or the
    /// player already holds more than its shop maximum.
    /// </summary>
    private float tempExtraLiveChance;
    private float tempMagnetChance;
    private float tempNitroChance;
    private float tempSuperPowerChance;
    private float tempSlowMoChance;


    [Space(9)]
    public Vector3 gameOverPos;
    public Vector3 mainMenuPos;


    [Space(9)]
    public Sprite coinImage;
    public Sprite liveImage;
    public Sprite coinMagnetImage;
    public Sprite nitroImage;
    public Sprite superPowerImage;
    public Sprite slowMoImage;

    [Space(9)]
    [TextArea]
    public string coinOfferText;

    [Space(5)]
    [TextArea]
    public string extraLiveOfferText;

    [Space(5)]
    [TextArea]
    public string nitroOfferText;

    [TextArea]
    [Space(5)]
    public string coinMagnetOfferText;

    [TextArea]
    [Space(5)]
    public string superPowerOfferText;

    [TextArea]
    [Space(5)]
    public string slowMoOfferText;



    [Space(15)]
    [TextArea]
    public string coinRecievedMessage;

    [Space(5)]
    [TextArea]
    public string extraLiveRecievedMessage;

    [Space(5)]
    [TextArea]
    public string coinMagnetRecievedMessage;

    [Space(5)]
    [TextArea]
    public string nitroRecievedMessage;

    [Space(5)]
    [TextArea]
    public string superPowerRecievedMessage;

    [Space(5)]
    [TextArea]
    public string slowMoRecievedMessage;

    [Space(5)]
    public string recieveButtonText;
    
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // The chance has to be set before the first check below, which runs as soon as this
        // component starts.
        showChance = baseShowChance;

        cancelButton.onClick.AddListener(CloseOfferPanel);
        watchOfferButton.onClick.AddListener(OpenOfferPanel);
        // The first roll happens immediately; its return value is not needed here because the
        // button's visibility carries the result.
        CheckSpecialOfferAvailable();
    }

    /// <summary>
    /// Returns true and shows the offer button when every gate passes and the roll succeeds;
    /// otherwise decrements the cooldown counter and returns false. The gates are the Android
    /// platform, the tutorial flag being off, a spent cooldown, no offer button already shown and
    /// an available video.
    /// </summary>
    public bool CheckSpecialOfferAvailable() /// this function will make offer 
    {

        if (Application.platform == RuntimePlatform.Android && !UITutorialCtrl.singlePlayerUiTut && noVideoSessionCounter <= 0 && !watchOfferButton.gameObject.activeSelf && TapsellController.videoAvailable) // do not use this mode on no-Android platform
        {

            // A roll at or below showChance shows an offer; the float overload of Random.Range can
            // return either end of the range.
            float tempRnd = Random.Range(0.0f, 1.0f);

            if (tempRnd <= showChance)
            {
                showChance = baseShowChance;


                // Coins keep their weight unconditionally; each other reward keeps its weight only
                // while the player holds no more than the shop maximum, and power-ups must also be
                // unlocked. With every weight 0.1 and nitro locked, the second roll spans 0 to 0.5
                // and the bands are coin 0 to 0.1, live 0.1 to 0.2, magnet 0.2 to 0.3, super power
                // 0.3 to 0.4 and slow motion 0.4 to 0.5.
                tempExtraLiveChance = extraLiveOfferChance * ((PlayerProperty_Controller.instance.ExtraLive <= ItemShopController.instance.maximumLive) ? 1 : 0);
                tempMagnetChance = coinMagnetOfferChance * ((ExtraPowers.instance.CoinMagnetIsUnlocked() == true) ? 1 : 0)
                    * ((PlayerProperty_Controller.instance.CoinMagnetItem <= ItemShopController.instance.maximumCoinMagnet) ? 1 : 0);
                tempNitroChance = nitroOfferChance * ((ExtraPowers.instance.NitroIsUnlocked() == true) ? 1 : 0) 
                    * ((PlayerProperty_Controller.instance.NitroItem <= ItemShopController.instance.maximumNitro) ? 1 : 0);
                tempSuperPowerChance = superPowerOfferChance * ((ExtraPowers.instance.SuperPowerIsUnlocked() == true) ? 1 : 0) 
                    * ((PlayerProperty_Controller.instance.SuperPowerItem <= ItemShopController.instance.maximumSuperPower) ? 1 : 0);
                tempSlowMoChance = slowMoOfferChance * ((ExtraPowers.instance.SlowMoIsUnlocked() == true) ? 1 : 0) 
                    * ((PlayerProperty_Controller.instance.SlowMotionItem <= ItemShopController.instance.maximumSlowMo) ? 1 : 0);
                tempRnd = Random.Range(0.0f, coinOfferChance + tempExtraLiveChance + tempMagnetChance + tempNitroChance + tempSuperPowerChance + tempSlowMoChance);

                // The bands are contiguous and half-open, so at most one branch below adds an
                // accept listener for a given roll; the earlier offer's listener is removed first.
                acceptButton.onClick.RemoveAllListeners();
                if (tempRnd < coinOfferChance)
                {
                    // set image, text and accept callback
                    offerImage.sprite = coinImage;
                    offerDescrip.text = Fa.faConvert(coinOfferText);
                    acceptButton.onClick.AddListener(WatchVideoForExtraCoin);
                }
                if (tempRnd >= coinOfferChance && tempRnd < coinOfferChance + tempExtraLiveChance)
                {
                    offerImage.sprite = liveImage;
                    offerDescrip.text = Fa.faConvert(extraLiveOfferText);
                    acceptButton.onClick.AddListener(WatchVideoForLive);
                }
                if (tempRnd >= coinOfferChance + tempExtraLiveChance && tempRnd < coinOfferChance + tempExtraLiveChance + tempMagnetChance)
                {
                    offerImage.sprite = coinMagnetImage;
                    offerDescrip.text = Fa.faConvert(coinMagnetOfferText);
                    acceptButton.onClick.AddListener(WatchVideoForCoinMagnet);
                }
                if (tempRnd >= coinOfferChance + tempExtraLiveChance + tempMagnetChance && tempRnd < coinOfferChance + tempExtraLiveChance + tempMagnetChance + tempNitroChance)
                {
                    offerImage.sprite = nitroImage;
                    offerDescrip.text = Fa.faConvert(nitroOfferText);
                    acceptButton.onClick.AddListener(WatchVideoForNitro);
                }
                if (tempRnd >= coinOfferChance + tempExtraLiveChance + tempMagnetChance + tempNitroChance
                    && tempRnd < coinOfferChance + tempExtraLiveChance + tempMagnetChance + tempNitroChance + tempSuperPowerChance)
                {
                    offerImage.sprite = superPowerImage;
                    offerDescrip.text = Fa.faConvert(superPowerOfferText);
                    acceptButton.onClick.AddListener(WatchVideoForSuperPower);
                }
                if (tempRnd >= coinOfferChance + tempExtraLiveChance + tempMagnetChance + tempNitroChance + tempSuperPowerChance
                    && tempRnd < coinOfferChance + tempExtraLiveChance + tempMagnetChance + tempNitroChance + tempSuperPowerChance + tempSlowMoChance)
                {
                    offerImage.sprite = slowMoImage;
                    offerDescrip.text = Fa.faConvert(slowMoOfferText);
                    acceptButton.onClick.AddListener(WatchVideoForSlowMotion);
                }
                // The success path returns before the decrement at the end, so the cooldown
                // counter is unchanged when an offer appears.
                watchOfferButton.gameObject.SetActive(true);
                haveOffer = true;
                return true;
            }
            else if (showChance < maximumShowChance)
            {
                // A missed roll raises the chance for the next check, clamped so it stays at or
                // below the maximum.
                showChance += additiveShowChance;
                showChance = Mathf.Min(showChance, maximumShowChance);
            }
        }
        // Reached on any failed gate or missed roll, which is how the cooldown from an accepted
        // offer counts down: from 5 it takes five failing calls to reach 0, and the sixth call may
        // roll again.
        noVideoSessionCounter--;
        return false ;
    }

    public void CloseOfferPanel()
    {
        specialOfferPanel.SetActive(false);

    }
    public void OpenOfferPanel()
    {
       
        specialOfferPanel.SetActive(true);
    }

    /// <summary>
    /// Hiding the button also reopens the gate in CheckSpecialOfferAvailable, which refuses to roll
    /// while the button is active.
    /// </summary>
    public void ActiveOfferButton(bool active)
    {
        watchOfferButton.gameObject.SetActive(active);
    }

    /// <summary>
    /// Clears the offer and starts the cooldown before the video plays, so the offer is used up
    /// even when the video grants nothing. The callback adds extra lives only when award is above
    /// zero, then saves them, refreshes the item shop, shows the received message and logs an
    /// analytics event.
    /// </summary>
    public void WatchVideoForLive()
    {

        CloseOfferPanel(); // remove offer panel from view
        watchOfferButton.gameObject.SetActive(false); // remove specil offer button from view 

        noVideoSessionCounter = nextOfferSession; // for 5 times special video button is false
        haveOffer = false;

       

        DeveloperInterface.getInstance().showNewVideo(0, 0, (bool connected, bool isAvailable, int award) => {

            if (award > 0)
            {
                PlayerProperty_Controller.instance.AddExtraLive(extraLiveRewardAmount);
                SaveLoad_Controller.instance.SaveExtraLive();

                // refresh item store view
                ItemShopController.instance.ManagePlayerItemText_Shop();
                ItemShopController.instance.ManageBuyingItemButtons();

                DialogBoxController.instance.ShowCustomeMessage(extraLiveRecievedMessage, recieveButtonText, DialogBoxController.instance.CloseDialogBox);

                Analytics.CustomEvent("ExtraWatchVideo", new Dictionary<string, object>
                                {
                                     { "WatchForLive", 1 }
                                });
            }

        });
    }

    /// <summary>
    /// Same flow as WatchVideoForLive, granting slow-motion items and logging its own analytics
    /// key.
    /// </summary>
    public void WatchVideoForSlowMotion()
    {

        CloseOfferPanel(); // remove offer panel from view
        watchOfferButton.gameObject.SetActive(false); // remove specil offer button from view 

        noVideoSessionCounter = nextOfferSession; // for 5 times special video button is false
        haveOffer = false;

    
        DeveloperInterface.getInstance().showNewVideo(0, 0, (bool connected, bool isAvailable, int award) => {

            if (award > 0)
            {
                PlayerProperty_Controller.instance.AddSlowMotion(slowMoRewardAmount);
                SaveLoad_Controller.instance.SaveSlowMotionItem();

                // refresh item store view
                ItemShopController.instance.ManagePlayerItemText_Shop();
                ItemShopController.instance.ManageBuyingItemButtons();

                DialogBoxController.instance.ShowCustomeMessage(slowMoRecievedMessage, recieveButtonText, DialogBoxController.instance.CloseDialogBox);

                Analytics.CustomEvent("ExtraWatchVideo", new Dictionary<string, object>
                                {
                                     { "WatchForSlowMo", 1 }
                                });
            }

        });
    }

    /// <summary>
    /// Same flow as WatchVideoForLive, granting nitro items and logging its own analytics key.
    /// </summary>
    public void WatchVideoForNitro()
    {

        CloseOfferPanel(); // remove offer panel from view
        watchOfferButton.gameObject.SetActive(false); // remove specil offer button from view 

        noVideoSessionCounter = nextOfferSession; // for 5 times special video button is false
        haveOffer = false;


        DeveloperInterface.getInstance().showNewVideo(0, 0, (bool connected, bool isAvailable, int award) => {

            if (award > 0)
            {
                PlayerProperty_Controller.instance.AddNitroItem(nitroRewardAmount);
                SaveLoad_Controller.instance.SaveNitroItem();

                // refresh item store view
                ItemShopController.instance.ManagePlayerItemText_Shop();
                ItemShopController.instance.ManageBuyingItemButtons();

                DialogBoxController.instance.ShowCustomeMessage(nitroRecievedMessage, recieveButtonText, DialogBoxController.instance.CloseDialogBox);

                Analytics.CustomEvent("ExtraWatchVideo", new Dictionary<string, object>
                                {
                                     { "WatchForNitro", 1 }
                                });
            }

        });
    }

    /// <summary>
    /// Same flow as WatchVideoForLive, granting coin magnets and logging its own analytics key.
    /// </summary>
    public void WatchVideoForCoinMagnet()
    {

        CloseOfferPanel(); // remove offer panel from view
        watchOfferButton.gameObject.SetActive(false); // remove specil offer button from view 

        noVideoSessionCounter = nextOfferSession; // for 5 times special video button is false
        haveOffer = false;

    
        DeveloperInterface.getInstance().showNewVideo(0, 0, (bool connected, bool isAvailable, int award) => {

            if (award > 0)
            {
                PlayerProperty_Controller.instance.AddCoinMagnet(coinMagnetRewardAmount);
                SaveLoad_Controller.instance.SaveCoinMagnetItem();

                // refresh item store view
                ItemShopController.instance.ManagePlayerItemText_Shop();
                ItemShopController.instance.ManageBuyingItemButtons();

                DialogBoxController.instance.ShowCustomeMessage(coinMagnetRecievedMessage, recieveButtonText, DialogBoxController.instance.CloseDialogBox);

                Analytics.CustomEvent("ExtraWatchVideo", new Dictionary<string, object>
                                {
                                     { "WatchForCoinMagnet", 1 }
                                });
            }

        });
    }

    /// <summary>
    /// Same flow as WatchVideoForLive, granting super power items and logging its own analytics
    /// key.
    /// </summary>
    public void WatchVideoForSuperPower()
    {

        CloseOfferPanel(); // remove offer panel from view
        watchOfferButton.gameObject.SetActive(false); // remove specil offer button from view 

        noVideoSessionCounter = nextOfferSession; // for 5 times special video button is false
        haveOffer = false;

    
        DeveloperInterface.getInstance().showNewVideo(0, 0, (bool connected, bool isAvailable, int award) => {

            if (award > 0)
            {
                PlayerProperty_Controller.instance.AddSuperPower(superPowerRewardAmount);
                SaveLoad_Controller.instance.SaveSuperPowerItem();

                // refresh item store view
                ItemShopController.instance.ManagePlayerItemText_Shop();
                ItemShopController.instance.ManageBuyingItemButtons();

                DialogBoxController.instance.ShowCustomeMessage(superPowerRecievedMessage, recieveButtonText, DialogBoxController.instance.CloseDialogBox);

                Analytics.CustomEvent("ExtraWatchVideo", new Dictionary<string, object>
                                {
                                     { "WatchForSuperPower", 1 }
                                });
            }

        });
    }

    /// <summary>
    /// Same flow for coins, except that the reward goes to the money total, is saved with the money
    /// and refreshes the money view instead of the item shop.
    /// </summary>
    public void WatchVideoForExtraCoin()
    {

        CloseOfferPanel(); // remove offer panel from view
        watchOfferButton.gameObject.SetActive(false); // remove specil offer button from view 

        noVideoSessionCounter = nextOfferSession; // for 5 times special video button is false
        haveOffer = false;


        
        DeveloperInterface.getInstance().showNewVideo(0, 0, (bool connected, bool isAvailable, int award) => {

            if (award > 0)
            {
                PlayerProperty_Controller.instance.AddMoney(coinRewardAmount);
                SaveLoad_Controller.instance.SaveMoney();

                // refresh money store view
                MenuCanvasController.instance.RefreshTotalMoney();

                DialogBoxController.instance.ShowCustomeMessage(coinRecievedMessage, recieveButtonText, DialogBoxController.instance.CloseDialogBox);

                Analytics.CustomEvent("ExtraWatchVideo", new Dictionary<string, object>
                                {
                                     { "WatchForExtraCoin", 1 }
                                });
            }

        });
    }

    /// <summary>
    /// Only the offer button moves, using a local position, so the result depends on the button's
    /// current parent.
    /// </summary>
    public void MoveSpecialOffer_ToGameOverPos()
    {
        watchOfferButton.transform.localPosition = gameOverPos;

    }

    public void MoveSpecialOffer_ToMainMenuPos()
    {
        watchOfferButton.transform.localPosition = mainMenuPos;
    }
}
