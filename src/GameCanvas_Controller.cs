/*
 * Runs the in-game HUD and item shop. It shows or hides the shop and HUD panels, writes the
 * player's item counts and combo to text fields, and drives four power-up cooldown timers for
 * nitro, slow motion, coin magnet and super power. A Start...Timer call stores a duration and an
 * end callback. Update then counts each active timer down and shrinks its image; at zero it runs
 * the callback, refills the image and hides the button if no items of that kind remain. Item
 * counts come from PlayerProperty_Controller, and Awake stores the instance in a static field for
 * other scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class GameCanvas_Controller : MonoBehaviour
{
    public static GameCanvas_Controller instance;

    public GameObject itemShop;
    public GameObject gameHUD;
    [Space(7)]
    public Animator hudAnim;
    public Animator itemAnim;
    [Space(7)]
    public GameObject itemShopCloseButton;
    [Space(7)]
    public GameObject passengerBackFace;
    public Image passengerProfileImage;
    [Space(7)]
    public Text availableExtraLive;
    public Text availableSlowMotionItem;
    public Text availableNitroItem;
    public Text availableCoinMagnetItem;
    public Text availableSuperPowerItem;
    [Space(7)]
    public Button nitroButton;
    public Button slowMotionButton;
    public Button coinMagnetButton;
    public Button superPowerButton;
    [Space(7)]
    public Image nitroTimerImage;
    public Image slowMoTimerImage;
    public Image coinMagnetTimerImage;
    public Image superPowerTimerImage;
    [Space(7)]
    public Text comboScore;

    /// <summary>
    /// Each power-up keeps a running flag, its full duration, a remaining-time counter and an end
    /// callback; the duration is kept so the counter can be turned into a fill fraction.
    /// </summary>
    bool nitroTimer;
    bool slowMoTimer, coinMagnetTimer, superPowerTimer;
    float nitroTime;
    float slowMoTime, coinMagnetTime, superPowerTime;
    float _nitroTimeCounter;
    float _slowMoTimeCounter, _coinMagnetTimeCounter, _superPowerTimeCounter;
    UnityAction nitroEndTimerAction;
    UnityAction slowMoEndTimerAction, coinMagnetEndTimerAction, superPowerEndTimerAction;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (nitroTimer)
        {
            // A duration of zero or less ends the timer on the next frame without reaching the
            // division below. The callback is called without a null check, so StartNitroTimer must
            // receive a non-null action.
            if (_nitroTimeCounter <= 0)
            {
                nitroEndTimerAction();
                nitroTimer = false;
                nitroTimerImage.fillAmount = 1F;

                // The button is hidden only when the stock is zero at the moment the timer ends,
                // so a player with items left keeps it.
                if (PlayerProperty_Controller.instance.NitroItem == 0)
                {
                    nitroButton.gameObject.SetActive(false);
                }
            }
            else
            {
                _nitroTimeCounter -= Time.deltaTime;
                // Fill is remaining time over full time: with nitroTime 5, after 2 seconds the
                // counter is 3 and the image shows 0.6.
                nitroTimerImage.fillAmount = _nitroTimeCounter / nitroTime;
            }
        }

        if (slowMoTimer)
        {
            if (_slowMoTimeCounter <= 0)
            {
                // Unlike the nitro and super power blocks, the flag and image here are reset
                // before the callback runs.
                slowMoTimer = false;
                slowMoTimerImage.fillAmount = 1F;
                slowMoEndTimerAction();

                if (PlayerProperty_Controller.instance.SlowMotionItem == 0)
                {
                    slowMotionButton.gameObject.SetActive(false);
                }
            }
            else
            {
                _slowMoTimeCounter -= Time.deltaTime;
                slowMoTimerImage.fillAmount = _slowMoTimeCounter / slowMoTime;
            }
        }

        if (coinMagnetTimer)
        {
            if (_coinMagnetTimeCounter <= 0)
            {
                coinMagnetTimer = false;
                coinMagnetTimerImage.fillAmount = 1F;
                coinMagnetEndTimerAction();

                if (PlayerProperty_Controller.instance.CoinMagnetItem == 0)
                {
                    coinMagnetButton.gameObject.SetActive(false);
                }
            }
            else
            {
                _coinMagnetTimeCounter -= Time.deltaTime;
                coinMagnetTimerImage.fillAmount = _coinMagnetTimeCounter / coinMagnetTime;
            }
        }

        if (superPowerTimer)
        {
            if (_superPowerTimeCounter <= 0)
            {
                superPowerEndTimerAction();
                superPowerTimer = false;
                superPowerTimerImage.fillAmount = 1F;

                if (PlayerProperty_Controller.instance.SuperPowerItem == 0)
                {
                    superPowerButton.gameObject.SetActive(false);
                }
            }
            else
            {
                _superPowerTimeCounter -= Time.deltaTime;
                superPowerTimerImage.fillAmount = _superPowerTimeCounter / superPowerTime;
            }
        }
    }

    // Item shop activation
    public void ShowPassengerProfileImage(bool active)
    {
        // Toggles the object that holds the passenger portrait; SetPassengerProfileSprite only
        // swaps the sprite and does not show it.
        passengerBackFace.SetActive(active);
    }

    public void SetPassengerProfileSprite(Sprite spr)
    {
        passengerProfileImage.sprite = spr;
    }

    public void ShowShopItems(bool active)
    {
        // The static CountDownTimer.itemTimerIsOpen flag is set together with the panel's
        // visibility, so both match after this call.
        CountDownTimer.itemTimerIsOpen = active;
        itemShop.SetActive(active);
    }

    public void ActiveItemShopCloseButton(bool active)
    {
        itemShopCloseButton.SetActive(active);
    }

    public void CloseItemShopPanel()
    {
        itemShop.SetActive(false);
        CountDownTimer.itemTimerIsOpen = false;

        // After the shop closes, the special-offer and video-coin buttons are moved to their menu
        // positions and shown, each only when its static availability flag is set.
        if (VideoSpecialOfferCtrl.haveOffer)
        {
            VideoSpecialOfferCtrl.instance.MoveSpecialOffer_ToMainMenuPos();
            VideoSpecialOfferCtrl.instance.ActiveOfferButton(true);
        }

        if (TapsellController.canWatchVideoCoin)
        {
            WatchVideoCoinButtonCtrl.instance.MoveToMenuPos();
            WatchVideoCoinButtonCtrl.instance.ActiveVideoCoinButton(true);
        }
    }

    // HUD activation
    public void ActiveGameHUD(bool active)
    {
        gameHUD.SetActive(active);
    }

    // Managing player properties text on HUD
    public void ManagePlayerItemText_HUD()
    {
        availableExtraLive.text = PlayerProperty_Controller.instance.ExtraLive.ToString();
        availableNitroItem.text = PlayerProperty_Controller.instance.NitroItem.ToString();
        availableSlowMotionItem.text = PlayerProperty_Controller.instance.SlowMotionItem.ToString();
        availableCoinMagnetItem.text = PlayerProperty_Controller.instance.CoinMagnetItem.ToString();
        availableSuperPowerItem.text = PlayerProperty_Controller.instance.SuperPowerItem.ToString();

        // A button with zero items is hidden only while its timer is idle, so a running cooldown
        // stays visible until Update ends it. A negative count matches neither branch and leaves
        // the button as it was.
        if(PlayerProperty_Controller.instance.NitroItem == 0 && !nitroTimer)
        {
            nitroButton.gameObject.SetActive(false);
        }
        else if(PlayerProperty_Controller.instance.NitroItem > 0)
        {
            nitroButton.gameObject.SetActive(true);
        }

        if (PlayerProperty_Controller.instance.SlowMotionItem == 0 && !slowMoTimer)
        {
            slowMotionButton.gameObject.SetActive(false);
        }
        else if (PlayerProperty_Controller.instance.SlowMotionItem > 0)
        {
            slowMotionButton.gameObject.SetActive(true);
        }

        if (PlayerProperty_Controller.instance.CoinMagnetItem == 0 && !coinMagnetTimer)
        {
            coinMagnetButton.gameObject.SetActive(false);
        }
        else if (PlayerProperty_Controller.instance.CoinMagnetItem > 0)
        {
            coinMagnetButton.gameObject.SetActive(true);
        }

        if (PlayerProperty_Controller.instance.SuperPowerItem == 0 && !superPowerTimer)
        {
            superPowerButton.gameObject.SetActive(false);
        }
        else if (PlayerProperty_Controller.instance.SuperPowerItem > 0)
        {
            superPowerButton.gameObject.SetActive(true);
        }

        // The combo count is turned into a string and passed through faConvert before display.
        comboScore.text = ScoreController.instance.Combo.ToString().faConvert();
    }

    // Managing items buttons
    public void SlowMotionButtonActivation(bool active)
    {
        // Interactable only toggles whether the button can be clicked; whether it is shown at all
        // is handled by SetActive in Update and ManagePlayerItemText_HUD.
        if (active)
        {
            slowMotionButton.interactable = true;
        }
        else if (!active)
        {
            slowMotionButton.interactable = false;
        }
    }
    public void NitroButtonActivation(bool active)
    {
        if (active)
        {
            nitroButton.interactable = true;
        }
        else if (!active)
        {
            nitroButton.interactable = false;
        }
    }
    public void CoinMagnetButtonActivation(bool active)
    {
        if (active)
        {
            coinMagnetButton.interactable = true;
        }
        else if (!active)
        {
            coinMagnetButton.interactable = false;
        }
    }
    public void SuperPowerButtonActivation(bool active)
    {
        if (active)
        {
            superPowerButton.interactable = true;
        }
        else if (!active)
        {
            superPowerButton.interactable = false;
        }
    }

    // Buttons timer
    public void StopAllTimers()
    {
        // Stopping clears the flags and refills the images but never runs the end callbacks. It
        // also leaves button visibility and the counters as they are, and a later Start...Timer
        // call overwrites the counter anyway.
        nitroTimer = false;
        slowMoTimer = false;
        coinMagnetTimer = false;
        superPowerTimer = false;

        nitroTimerImage.fillAmount = 1F;
        slowMoTimerImage.fillAmount = 1F;
        coinMagnetTimerImage.fillAmount = 1F;
        superPowerTimerImage.fillAmount = 1F;
    }

    public void StartNitroTimer(float time, UnityAction endTimerAction)
    {
        // Starting while this timer runs restarts the count from the new time and replaces the
        // stored callback, so the earlier callback is never called.
        nitroTime = time;
        nitroEndTimerAction = endTimerAction;
        _nitroTimeCounter = nitroTime;
        nitroTimer = true;
    }

    public void StartSlowMotionTimer(float time, UnityAction endTimerAction) // passing parameters with a function delegate
    {
        slowMoTime = time;
        slowMoEndTimerAction = endTimerAction;
        _slowMoTimeCounter = slowMoTime;
        slowMoTimer = true;
    }

    public void StartCoinMagnetTimer(float time, UnityAction endTimerAction) // passing parameters with a function delegate
    {
        coinMagnetTime = time;
        coinMagnetEndTimerAction = endTimerAction;
        _coinMagnetTimeCounter = coinMagnetTime;
        coinMagnetTimer = true;
    }

    public void StartSuperPowerTimer(float time, UnityAction endTimerAction) // passing parameters with a function delegate
    {
        superPowerTime = time;
        superPowerEndTimerAction = endTimerAction;
        _superPowerTimeCounter = superPowerTime;
        superPowerTimer = true;
    }

    // HUD and item page animations
    public void PlayOpenAnim_HUD()
    {
        // The Open and Close triggers must exist as parameters on the assigned Animator
        // controllers for these calls to have any effect.
        hudAnim.SetTrigger("Open");
    }

    public void ItemPageOpenAnimation()
    {
        itemAnim.SetTrigger("Open");
    }

    public void ItemPageCloseAnimation()
    {
        itemAnim.SetTrigger("Close");
    }
}
