/*
 * Runs a menu shop where coins buy consumable power-up items and pay for level upgrades of four
 * powers, and keeps the shop's buttons and labels in step with the player's stock. Each Buy method
 * passes a cost string through Stringer.StringToInt to
 * PlayerProperty_Controller.instance.ConsumeMoney; only when that returns true does it add one
 * item, save it through SaveLoad_Controller and redraw, and otherwise it opens the coin shop.
 * Upgrade methods pick the next level's cost from the current level held in static ExtraPowers
 * fields, then raise and save that level on success. ManagePlayerItemText_Shop is the shared
 * redraw step: each successful action ends with it, and OnEnable runs it before unlocking panels
 * by player level and setting button states. Static counters tally purchases until
 * ResetSessionItemPurchase clears them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using DataHiderTool;
using UnityEngine.Analytics;
using UnityEngine.UI;
using System.Net.NetworkInformation;



/// <summary>
/// Unity component that holds the shop's prices, caps and UI references as Inspector fields and
/// handles the shop's button events; all player stock and power levels live in other controllers
/// and are only read or changed through their instances.
/// </summary>
public class ItemShopController : MonoBehaviour
{

    /// <summary>
    /// Per-session purchase tallies, one per item kind, raised by one on each successful Buy call
    /// and set back to zero only by ResetSessionItemPurchase; being static, they are shared by
    /// every instance and outlive this object.
    /// </summary>
    public static int livePurchased;
    public static int nitroPurchased;
    public static int slowMoPurchased;
    public static int coinMagnetPurchased;
    public static int superPowerPurchased;
    public static int comboPlusPurchased;

    /// <summary>
    /// Set to the most recently awakened instance; ManagePlayerItemText_Shop reads the item cost
    /// strings through it rather than through this, so the two must be the same object for the
    /// displayed prices to match this component's fields.
    /// </summary>
    public static ItemShopController instance = null;

    /// <summary>
    /// Player levels that unlock each power's panel in OnEnable; a player whose
    /// ExprienceController.PlayerLevel is at or above the value sees the panel hidden, so the
    /// default of 1 unlocks it for any level of 1 or more.
    /// </summary>
    [Space(7)]
    public int minimumNitroRequirLevel = 1;
    public int minimumSlowMoRequirLevel = 1;
    public int minimumCoinMagnetRequirLevel = 1;
    public int minimumSuperPowerRequirLevel = 1;

    /// <summary>
    /// Prices of one unit of each item, kept as strings so they can be shown in the cost labels as
    /// they are and converted with Stringer.StringToInt only when money is taken.
    /// </summary>
    [Space(7)]
    public string slowMotionItemCost = "800";
    public string extraLiveCost = "4000";
    public string nitroItemCost = "4000";
    public string comboX2Cost = "6000";
    public string coinMagnetCost = "800";
    public string superPowerCost = "2000";
    
    /// <summary>
    /// Upgrade prices are indexed by the level being bought: at nitro level 1 the upgrade charges
    /// nitroLevel2Cost, at level 4 it charges nitroLevel5Cost, and there is no price for going past
    /// level 5.
    /// </summary>
    [Space(7)]
    public string nitroLevel2Cost = "24000";
    public string nitroLevel3Cost = "68000";
    public string nitroLevel4Cost = "156000";
    public string nitroLevel5Cost = "330000";

    [Space(7)]
    public string slowMoLevel2Cost = "4800";
    public string slowMoLevel3Cost = "13600";
    public string slowMoLevel4Cost = "31000";
    public string slowMoLevel5Cost = "66000";

    [Space(7)]
    public string coinMagnetLevel2Cost = "4800";
    public string coinMagnetLevel3Cost = "13600";
    public string coinMagnetLevel4Cost = "31000";
    public string coinMagnetLevel5Cost = "66000";

    [Space(7)]
    public string superPowerLevel2Cost = "18000";
    public string superPowerLevel3Cost = "46000";
    public string superPowerLevel4Cost = "102000";
    public string superPowerLevel5Cost = "214000";

    /// <summary>
    /// Caps on how many of each item the player may hold; reaching a cap makes the matching buy and
    /// video buttons non-interactable, and the count labels show stock against these values as
    /// "held / cap". The combo item has no cap here.
    /// </summary>
    [Space(7)]
    public int maximumLive = 5;
    public int maximumNitro = 5;
    public int maximumSlowMo = 5;
    public int maximumCoinMagnet = 5;
    public int maximumSuperPower = 5;

    /// <summary>
    /// Each cappable item has a coin buy button and a video button, and both are always switched
    /// together by the cap checks.
    /// </summary>
    [Space(7)]
    public Button extraLiveBuyButton;
    public Button extraLiveVideoButton;
    public Button nitroBuyButton;
    public Button nitroVideoButton;
    public Button slowMoBuyButton;
    public Button slowMoVideoButton;
    public Button coinMagnetBuyButton;
    public Button coinMagnetVideoButton;
    public Button superPowerBuyButton;
    public Button superPowerVideoButton;

    /// <summary>
    /// Upgrade buttons are made non-interactable once their power reaches level 5, and
    /// ManagePlayerItemText_Shop also swaps their sprite to inactiveUpgradeButtonSpr at that level.
    /// </summary>
    [Space(7)]
    public Button coinMagnetUpgradeButton;
    public Button slowMoUpgradeButton;
    public Button nitroUpgradeButton;
    public Button superPowerUpgradeButton;

    /// <summary>
    /// Overlays that cover a power until the player's level meets its minimum; OnEnable only ever
    /// deactivates them, it never turns them back on.
    /// </summary>
    [Space(7)]
    public GameObject nitroLockPanel;
    public GameObject slowMoLockPanel;
    public GameObject coinMagnetLockPanel;
    public GameObject superPowerLockPanel;
   
    [Space(12)]
    public Sprite inactiveUpgradeButtonSpr;

    /// <summary>
    /// Text object and coin icon beside each upgrade price, both hidden at level 5 so a maxed
    /// upgrade shows no price.
    /// </summary>
    [Space(5)]
    public GameObject coinMagnetUpgradeFaText;
    public GameObject slowMoUpgradeFaText;
    public GameObject nitroUpgradeFaText;
    public GameObject superPowerUpgradeFaText;

    public GameObject coinMagnetUpgradeCoinImage;
    public GameObject slowMoUpgradeCoinImage;
    public GameObject nitroUpgradeCoinImage;
    public GameObject superPowerUpgradeCoinImage;

    /// <summary>
    /// Stars are filled from the first element up to the power's level; a level of 3 with five
    /// stars sets the sprite of elements 0, 1 and 2 to activeStar.
    /// </summary>
    [Space(12)]
    public Sprite activeStar;
    public Image[] nitroLevelStars;
    public Image[] slowMoLevelStars;
    public Image[] coinMagnetLevelStars;
    public Image[] superPowerLevelStars;


    /// <summary>
    /// Shown on a locked panel as the minimum level followed by requirLevelSentence after
    /// faConvert.
    /// </summary>
    [Space(7)]
    public Text nitroRequirLevelText;
    public Text slowMoRequirLevelText;
    public Text coinMagnetRequirLevelText;
    public Text superPowerRequirLevelText;

    [Space(7)]
    public Text magnetUpgradeCostText;
    public Text slowMoUpgradeCostText;
    public Text nitroUpgradeCostText;
    public Text superPowerUpgradeCostText;

    [Space(7)]
    public Text availableExtraLive;
    public Text availableSlowMotionItem;
    public Text availableNitroItem;
    public Text availableComboItem;
    public Text availableCoinMagnetItem;
    public Text availableSuperPowerItem;

    [Space(7)]
    public Text extraLiveCostText;
    public Text slowMotionCostText;
    public Text nitroCostText;
    public Text comboCostText;
    public Text coinMagnetCostText;
    public Text superPowerCostText;
    
    /// <summary>
    /// Active-time labels show secondFaText after faConvert, a space, then the power's duration at
    /// its current level; the next-level labels show the same for the following level.
    /// </summary>
    [Space(7)]
    public Text nitroActiveTimeText;
    public Text slowMoActiveTimeText;
    public Text coinMagnetActiveTimeText;
    public Text superPowerActiveTimeText;

    [Space(7)]
    public Text nitroNextLevelTime;
    public Text slowMoNextLevelTime;
    public Text coinMagnetNextLevelTime;
    public Text superPowerNextLevelTime;   


    /// <summary>
    /// buyFaString is not read anywhere in this class; requirLevelSentence and secondFaText are
    /// passed through faConvert each time before use.
    /// </summary>
    [Space(7)]
    public string buyFaString;
    public string requirLevelSentence;
    public string secondFaText;
    
    void Awake()
    {
        // Registers this component as the static instance before any OnEnable or button handler
        // can run, since ManagePlayerItemText_Shop reads costs through instance.
        instance = this;
    }

    /// <summary>
    /// Clears all six session counters at once; nothing in this class calls it, so the caller
    /// decides when a session starts.
    /// </summary>
    public static void ResetSessionItemPurchase()
    {
        livePurchased = 0;
        nitroPurchased = 0;
        slowMoPurchased = 0;
        coinMagnetPurchased = 0;
        superPowerPurchased = 0;
        comboPlusPurchased = 0;
    }
	
    /// <summary>
    /// Buys one extra life for extraLiveCost coins; with defaults a player holding 4 lives and at
    /// least 4000 coins ends with 5 lives and both extra-life buttons disabled.
    /// </summary>
    public void BuyExtraLive()
    {
        // The item is granted only if ConsumeMoney returns true; a false result sends the player
        // to the coin shop with a plain click sound instead of the purchase sound.
        if(PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(extraLiveCost)))
        {
            // Order within a success: count the session purchase, add the item, persist it, then
            // check the cap, so the check sees the new total.
            livePurchased++;
            PlayerProperty_Controller.instance.AddExtraLive(1);
            SaveLoad_Controller.instance.SaveExtraLive();

            // Checked after adding, so reaching exactly maximumLive disables further buying;
            // buttons are never re-enabled here, only by ManageBuyingItemButtons.
            if (PlayerProperty_Controller.instance.ExtraLive >= maximumLive) 
            {
                extraLiveBuyButton.interactable = false;
                extraLiveVideoButton.interactable = false;
            }

            // Refreshes counts, prices and the total-money display so the label shows the new
            // stock straight away.
            ManagePlayerItemText_Shop();

            //**** PLAY PURCHASE SOUND
            ButtonSounds.instance.PlayPurchaseSound();
        }
        else
        {
            // Not enough coins: opening the coin shop replaces the purchase, and no counter or
            // stock changes.
            MenuCanvasController.instance.OpenCoinShop();

            ButtonSounds.instance.PlayNornalButtonClick();
        }
    }

    /// <summary>
    /// Same flow as BuyExtraLive for nitro, charging nitroItemCost and capping at maximumNitro.
    /// </summary>
    public void BuyNitroItem()
    {
        if(PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(nitroItemCost)))
        {
            nitroPurchased++;
            PlayerProperty_Controller.instance.AddNitroItem(1);
            SaveLoad_Controller.instance.SaveNitroItem();

            if (PlayerProperty_Controller.instance.NitroItem >= maximumNitro) 
            {
                nitroBuyButton.interactable = false;
                nitroVideoButton.interactable = false;
            }

            ManagePlayerItemText_Shop();

            //**** PLAY PURCHASE SOUND
            ButtonSounds.instance.PlayPurchaseSound();
        }
        else
        {
            MenuCanvasController.instance.OpenCoinShop();

            ButtonSounds.instance.PlayNornalButtonClick();
        }
    }

    /// <summary>
    /// Same flow as BuyExtraLive for the coin magnet, charging coinMagnetCost and capping at
    /// maximumCoinMagnet.
    /// </summary>
    public void BuyCoinMagnetItem()
    {
        if(PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(coinMagnetCost)))
        {
            coinMagnetPurchased++;
            PlayerProperty_Controller.instance.AddCoinMagnet(1);
            SaveLoad_Controller.instance.SaveCoinMagnetItem();

            if (PlayerProperty_Controller.instance.CoinMagnetItem >= maximumCoinMagnet) 
            {
                coinMagnetBuyButton.interactable = false;
                coinMagnetVideoButton.interactable = false;
            }

            ManagePlayerItemText_Shop();

            //**** PLAY PURCHASE SOUND
            ButtonSounds.instance.PlayPurchaseSound();
        }
        else
        {
            MenuCanvasController.instance.OpenCoinShop();

            ButtonSounds.instance.PlayNornalButtonClick();
        }
    }

    /// <summary>
    /// Same flow as BuyExtraLive for the super power item, charging superPowerCost and capping at
    /// maximumSuperPower.
    /// </summary>
    public void BuySuperPowerItem()
    {
        if(PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(superPowerCost)))
        {
            superPowerPurchased++;
            PlayerProperty_Controller.instance.AddSuperPower(1);
            SaveLoad_Controller.instance.SaveSuperPowerItem();

            if (PlayerProperty_Controller.instance.SuperPowerItem >= maximumSuperPower) 
            {
                superPowerBuyButton.interactable = false;
                superPowerVideoButton.interactable = false;
            }

            ManagePlayerItemText_Shop();

            //**** PLAY PURCHASE SOUND
            ButtonSounds.instance.PlayPurchaseSound();
        }
        else
        {
            MenuCanvasController.instance.OpenCoinShop();

            ButtonSounds.instance.PlayNornalButtonClick();
        }
    }

    /// <summary>
    /// Same flow as BuyExtraLive for slow motion, charging slowMotionItemCost and capping at
    /// maximumSlowMo.
    /// </summary>
    public void BuySlowMotionItem()
    {
        if(PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(slowMotionItemCost)))
        {
            slowMoPurchased++;
            PlayerProperty_Controller.instance.AddSlowMotion(1);
            SaveLoad_Controller.instance.SaveSlowMotionItem();

             if (PlayerProperty_Controller.instance.SlowMotionItem >= maximumSlowMo) 
            {
                slowMoBuyButton.interactable = false;
                slowMoVideoButton.interactable = false;
            }

            ManagePlayerItemText_Shop();

            //**** PLAY PURCHASE SOUND
            ButtonSounds.instance.PlayPurchaseSound();
        }
        else
        {
            MenuCanvasController.instance.OpenCoinShop();

            ButtonSounds.instance.PlayNornalButtonClick();
        }
    }

    /// <summary>
    /// Buys one combo item for comboX2Cost; unlike the other items it has no cap check, so its buy
    /// button is never disabled by this method.
    /// </summary>
    public void BuyComboItem()
    {
        if(PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(comboX2Cost)))
        {
            comboPlusPurchased++;
            PlayerProperty_Controller.instance.AddComboItem(1);
            SaveLoad_Controller.instance.SaveComboItem();

            ManagePlayerItemText_Shop();

            //**** PLAY PURCHASE SOUND
            ButtonSounds.instance.PlayPurchaseSound();
        }
        else
        {
            MenuCanvasController.instance.OpenCoinShop();

            ButtonSounds.instance.PlayNornalButtonClick();
        }
    }
	
    /// <summary>
    /// Upgrades nitro by one level; the current ExtraPowers.NitroLevel picks the price, so with
    /// defaults going from level 3 to 4 charges 156000 coins.
    /// </summary>
    public void UpgradeNitroItem()
    {
        // Stays false unless a matching case runs and ConsumeMoney returns true; a level outside 1
        // to 4 matches no case and so takes the coin-shop branch.
        bool canUpgrade = false;

        switch (ExtraPowers.NitroLevel) 
        {
            case 1:

                canUpgrade = PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(nitroLevel2Cost));
                
                // The analytics event is sent right after the ConsumeMoney call in the same case,
                // whether or not it returned true.
                Analytics.CustomEvent("UpgradeItem", new Dictionary<string, object>()
                {
                    { "Nitro", "Level2" }
                });
                break;

            case 2:

                canUpgrade = PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(nitroLevel3Cost));

                Analytics.CustomEvent("UpgradeItem", new Dictionary<string, object>()
                {
                    { "Nitro", "Level3" }
                });

                break;

            case 3:
                
                canUpgrade = PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(nitroLevel4Cost));

                Analytics.CustomEvent("UpgradeItem", new Dictionary<string, object>()
                {
                    { "Nitro", "Level4" }
                });
                break;

            case 4:

                canUpgrade = PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(nitroLevel5Cost));

                Analytics.CustomEvent("UpgradeItem", new Dictionary<string, object>()
                {
                    { "Nitro", "Level5" }
                });
                break;
        } 

        // On success the level is raised and saved before the redraw, so ManagePlayerItemText_Shop
        // reads the new level for prices, times and stars.
        if(canUpgrade)
        {
            ExtraPowers.NitroLevel++;
            SaveLoad_Controller.instance.SaveNitroLevel();
            
            ManagePlayerItemText_Shop();

            //**** PLAY PURCHASE SOUND
            ButtonSounds.instance.PlayPurchaseSound();
        }
        else
        {
            MenuCanvasController.instance.OpenCoinShop();

            ButtonSounds.instance.PlayNornalButtonClick();
        }

        // Runs after either branch, so a purchase that reaches level 5 disables the upgrade button
        // at once.
        if(ExtraPowers.NitroLevel == 5)
        {
            nitroUpgradeButton.interactable = false;
        }
    }
	
    /// <summary>
    /// Same flow as UpgradeNitroItem for slow motion, keyed on ExtraPowers.SlowMoLevel and charging
    /// slowMoLevel2Cost to slowMoLevel5Cost.
    /// </summary>
    public void UpgradeSlowMoItem()
    {
        bool canUpgrade = false;

        switch (ExtraPowers.SlowMoLevel) 
        {
            case 1:

                canUpgrade = PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(slowMoLevel2Cost));

                Analytics.CustomEvent("UpgradeItem", new Dictionary<string, object>()
                {
                    { "SlowMo", "Level2" }
                });
                break;

            case 2:

                canUpgrade = PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(slowMoLevel3Cost));

                Analytics.CustomEvent("UpgradeItem", new Dictionary<string, object>()
                {
                    { "SlowMo", "Level3" }
                });
            break;

            case 3:
                canUpgrade = PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(slowMoLevel4Cost));


                Analytics.CustomEvent("UpgradeItem", new Dictionary<string, object>()
                {
                    { "SlowMo", "Level4" }
                });
                break;

            case 4:
                canUpgrade = PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(slowMoLevel5Cost));


                Analytics.CustomEvent("UpgradeItem", new Dictionary<string, object>()
                {
                    { "SlowMo", "Level5" }
                });
                break;
        } 

        // Success raises ExtraPowers.SlowMoLevel and saves it through SaveSlowMotionLevel before
        // redrawing.
        if(canUpgrade)
        {
            ExtraPowers.SlowMoLevel++;
            SaveLoad_Controller.instance.SaveSlowMotionLevel();

            ManagePlayerItemText_Shop();

            //**** PLAY PURCHASE SOUND
            ButtonSounds.instance.PlayPurchaseSound();
        }
        else
        {
            MenuCanvasController.instance.OpenCoinShop();

            ButtonSounds.instance.PlayNornalButtonClick();
        }

        if(ExtraPowers.SlowMoLevel == 5)
        {
            slowMoUpgradeButton.interactable = false;
        }
    }
	
    /// <summary>
    /// Same flow as UpgradeNitroItem for the coin magnet, keyed on ExtraPowers.CoinMagnetLevel;
    /// with defaults going from level 1 to 2 charges 4800 coins.
    /// </summary>
    public void UpgradeCoinMagnetItem()
    {
        bool canUpgrade = false;

        switch (ExtraPowers.CoinMagnetLevel) 
        {
            case 1:

                canUpgrade = PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(coinMagnetLevel2Cost));

                Analytics.CustomEvent("UpgradeItem", new Dictionary<string, object>()
                {
                    { "CoinMagnet", "Level2" }
                });

                break;

            case 2:

                canUpgrade = PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(coinMagnetLevel3Cost));

                Analytics.CustomEvent("UpgradeItem", new Dictionary<string, object>()
                {
                    { "CoinMagnet", "Level3" }
                });
                break;

            case 3:
                canUpgrade = PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(coinMagnetLevel4Cost));

                Analytics.CustomEvent("UpgradeItem", new Dictionary<string, object>()
                {
                    { "CoinMagnet", "Level4" }
                });
                break;

            case 4:
                canUpgrade = PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(coinMagnetLevel5Cost));

                Analytics.CustomEvent("UpgradeItem", new Dictionary<string, object>()
                {
                    { "CoinMagnet", "Level5" }
                });
                break;
        } 

        if(canUpgrade)
        {
            ExtraPowers.CoinMagnetLevel++;
            SaveLoad_Controller.instance.SaveCoinMagnetLevel();
            ManagePlayerItemText_Shop();
            
            //**** PLAY PURCHASE SOUND
            ButtonSounds.instance.PlayPurchaseSound();
        }
        else
        {
            MenuCanvasController.instance.OpenCoinShop();

            ButtonSounds.instance.PlayNornalButtonClick();
        }

        if(ExtraPowers.CoinMagnetLevel == 5)
        {
            coinMagnetUpgradeButton.interactable = false;
        }
    }
	
    /// <summary>
    /// Same flow as UpgradeNitroItem for the super power, keyed on ExtraPowers.SuperPowerLevel;
    /// with defaults going from level 4 to 5 charges 214000 coins.
    /// </summary>
    public void UpgradeSuperPowerItem()
    {
        bool canUpgrade = false;

        switch (ExtraPowers.SuperPowerLevel) 
        {
            case 1:

                canUpgrade = PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(superPowerLevel2Cost));
               
                Analytics.CustomEvent("UpgradeItem", new Dictionary<string, object>()
                {
                    { "SuperPower", "Level2" }
                });

                break;

            case 2:

                canUpgrade = PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(superPowerLevel3Cost));

               
                Analytics.CustomEvent("UpgradeItem", new Dictionary<string, object>()
                {
                    { "SuperPower", "Level3" }
                });
                break;

            case 3:

                canUpgrade = PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(superPowerLevel4Cost));

               
                Analytics.CustomEvent("UpgradeItem", new Dictionary<string, object>()
                {
                    { "SuperPower", "Level4" }
                });
                break;

            case 4:

                canUpgrade = PlayerProperty_Controller.instance.ConsumeMoney(Stringer.StringToInt(superPowerLevel5Cost));

                
                Analytics.CustomEvent("UpgradeItem", new Dictionary<string, object>()
                {
                    { "SuperPower", "Level5" }
                });
                break;
        } 

        if(canUpgrade)
        {
            ExtraPowers.SuperPowerLevel++;
            SaveLoad_Controller.instance.SaveSuperPowerLevel();

            ManagePlayerItemText_Shop();

            //**** PLAY PURCHASE SOUND
            ButtonSounds.instance.PlayPurchaseSound();
        }
        else
        {
            MenuCanvasController.instance.OpenCoinShop();

            ButtonSounds.instance.PlayNornalButtonClick();
        }

        if(ExtraPowers.SuperPowerLevel == 5)
        {
            superPowerUpgradeButton.interactable = false;
        }
    }

    /// <summary>
    /// Runs each time the shop object is enabled, so labels, lock panels and button states are
    /// rebuilt from the controllers' current values on every opening.
    /// </summary>
    void OnEnable()
    {
        // Redraws first so labels are current even when the tutorial branch below skips the button
        // setup.
        ManagePlayerItemText_Shop();
        
        // Passing the level check hides the lock panel; failing it only rewrites the requirement
        // text, so a panel hidden earlier stays hidden.
        if(ExprienceController.PlayerLevel >= minimumNitroRequirLevel)
        {
            nitroLockPanel.SetActive(false);
        }
        else
        { 
            nitroRequirLevelText.text = minimumNitroRequirLevel.ToString() + " " + requirLevelSentence.faConvert();
        }

        if(ExprienceController.PlayerLevel >= minimumSlowMoRequirLevel)
        {
            slowMoLockPanel.SetActive(false);
        }
        else
        {
            slowMoRequirLevelText.text =  minimumSlowMoRequirLevel.ToString() + " " + requirLevelSentence.faConvert();
        }

        if(ExprienceController.PlayerLevel >= minimumCoinMagnetRequirLevel)
        {
            coinMagnetLockPanel.SetActive(false);
        }
        else
        {
            coinMagnetRequirLevelText.text = minimumCoinMagnetRequirLevel.ToString() + " " + requirLevelSentence.faConvert();
        }

        if(ExprienceController.PlayerLevel >= minimumSuperPowerRequirLevel)
        {
            superPowerLockPanel.SetActive(false);
        }
        else
        {
            superPowerRequirLevelText.text = minimumSuperPowerRequirLevel.ToString() + " " + requirLevelSentence.faConvert();
        }
        

        // While either tutorial flag is set, the video buttons, buy buttons and upgrade buttons
        // are left in whatever state they already have.
        if(UITutorialCtrl.startUITutorial || UITutorialCtrl.singlePlayerUiTut)
        {
            
        }
        else
        {
            // Video buttons for items are shown only when CountDownTimer.canWatchForItem is true;
            // nothing in this method hides them otherwise.
            if(CountDownTimer.canWatchForItem)
            {
                TapsellController.instance.ShowItemsVideoButtons();
            }
            // Sets buy and video buttons from current stock, so a button disabled by an earlier
            // cap is re-enabled if stock has since dropped below it.
            ManageBuyingItemButtons();
            
            // Maxed upgrades are disabled here as well as in the upgrade methods, because a level
            // already at 5 on opening never goes through those methods.
            if(ExtraPowers.NitroLevel == 5)
            {
                nitroUpgradeButton.interactable = false;
            }

            if(ExtraPowers.SlowMoLevel == 5)
            {
                slowMoUpgradeButton.interactable = false;
            }

            if(ExtraPowers.CoinMagnetLevel == 5)
            {
                coinMagnetUpgradeButton.interactable = false;
            }

            if(ExtraPowers.SuperPowerLevel == 5)
            {
                superPowerUpgradeButton.interactable = false;
            }
        }

            
    }

    // for activate or deactivate buying buttons that player has enough item
    public void ManageBuyingItemButtons()
    {
        // Extra lives use a less-than test while the others use greater-or-equal; both enable the
        // buttons only while stock is below the cap, e.g. 4 lives with a cap of 5 keeps them on
        // and 5 turns them off.
        if(PlayerProperty_Controller.instance.ExtraLive < maximumLive)
        {
            extraLiveBuyButton.interactable = true;
            extraLiveVideoButton.interactable = true;
        }
        else
        {
            extraLiveBuyButton.interactable = false;
            extraLiveVideoButton.interactable = false;
        }

        if(PlayerProperty_Controller.instance.NitroItem >= maximumNitro)
        {
            nitroBuyButton.interactable = false;
            nitroVideoButton.interactable = false;
        }
        else
        {
            nitroBuyButton.interactable = true;
            nitroVideoButton.interactable = true;
        }

        if(PlayerProperty_Controller.instance.SlowMotionItem >= maximumSlowMo)
        {
            slowMoBuyButton.interactable = false;
            slowMoVideoButton.interactable = false;
        }
        else
        {
            slowMoBuyButton.interactable = true;
            slowMoVideoButton.interactable = true;
        }

        if(PlayerProperty_Controller.instance.CoinMagnetItem >= maximumCoinMagnet)
        {
            coinMagnetBuyButton.interactable = false;
            coinMagnetVideoButton.interactable = false;
        }
        else
        {
            coinMagnetBuyButton.interactable = true;
            coinMagnetVideoButton.interactable = true;
        }

        if(PlayerProperty_Controller.instance.SuperPowerItem >= maximumSuperPower)
        {
            superPowerBuyButton.interactable = false;
            superPowerVideoButton.interactable = false;
        }
        else
        {
            superPowerBuyButton.interactable = true;
            superPowerVideoButton.interactable = true;
        }
    }


    /// <summary>
    /// Redraws every shop label from the current power levels and item stock; each power section
    /// sets its active time, its next-level time and its upgrade price from the same switch, then
    /// stars, unit prices and "held / cap" counts follow.
    /// </summary>
    public void ManagePlayerItemText_Shop()
    {
        // nextLevelNumber is reset to empty before each power's switch so a maxed power, whose
        // case sets none, shows no next-level time instead of the previous power's value;
        // activeTime is not reset between sections.
        string activeTime = string.Empty;
        string nextLevelNumber = string.Empty;
        
        // NITRO
        switch (ExtraPowers.NitroLevel) 
        {
            // At level 2, for example, the switch shows nitroLvl2Time as active, nitroLvl3Time as
            // next and nitroLevel3Cost as the upgrade price.
            case 1:
                activeTime = ExtraPowers.instance.nitroTime.ToString();
                nextLevelNumber = ExtraPowers.instance.nitroLvl2Time.ToString();
                nitroUpgradeCostText.text = nitroLevel2Cost;
                break;
            case 2:
                activeTime = ExtraPowers.instance.nitroLvl2Time.ToString();
                nextLevelNumber = ExtraPowers.instance.nitroLvl3Time.ToString();
                nitroUpgradeCostText.text = nitroLevel3Cost;
                break;
            case 3:
                activeTime = ExtraPowers.instance.nitroLvl3Time.ToString();
                nextLevelNumber = ExtraPowers.instance.nitroLvl4Time.ToString();
                nitroUpgradeCostText.text = nitroLevel4Cost;
                break;
            case 4:
                activeTime = ExtraPowers.instance.nitroLvl4Time.ToString();
                nextLevelNumber = ExtraPowers.instance.nitroLvl5Time.ToString();
                nitroUpgradeCostText.text = nitroLevel5Cost;
              
                break;
            case 5:
                activeTime = ExtraPowers.instance.nitroLvl5Time.ToString();
                // At level 5 the button gets the inactive sprite and the price, coin icon and text
                // are cleared, since there is no further level to buy.
                nitroUpgradeButton.transform.GetComponent<Image>().sprite = inactiveUpgradeButtonSpr;
                nitroUpgradeCoinImage.SetActive(false);
                nitroUpgradeFaText.SetActive(false);
                nitroUpgradeCostText.text = string.Empty;
                break;
        } 

        // Written after the switch so every level, including 5, shows its active duration.
        nitroActiveTimeText.text = secondFaText.faConvert() + " " + activeTime;

        // An empty value means the level had no next step; nitro and slow motion show "..." there,
        // while coin magnet and super power show an empty label.
        if(nextLevelNumber != string.Empty)
        {
            nitroNextLevelTime.text = secondFaText.faConvert() + " " + nextLevelNumber;
        }
        else
        {
            nitroNextLevelTime.text = "...";
        }

        // SLOW MO
        nextLevelNumber = string.Empty;

        // Slow motion follows the same level-to-time-and-price mapping, using slowMotionTime for
        // level 1.
        switch (ExtraPowers.SlowMoLevel) 
        {
            case 1:
                activeTime = ExtraPowers.instance.slowMotionTime.ToString();
                nextLevelNumber = ExtraPowers.instance.slowMotionLvl2Time.ToString();
                slowMoUpgradeCostText.text = slowMoLevel2Cost;
                break;
            case 2:
                activeTime = ExtraPowers.instance.slowMotionLvl2Time.ToString();
                nextLevelNumber = ExtraPowers.instance.slowMotionLvl3Time.ToString();
                slowMoUpgradeCostText.text = slowMoLevel3Cost;
                break;
            case 3:
                activeTime = ExtraPowers.instance.slowMotionLvl3Time.ToString();
                nextLevelNumber = ExtraPowers.instance.slowMotionLvl4Time.ToString();
                slowMoUpgradeCostText.text = slowMoLevel4Cost;
                break;
            case 4:
                activeTime = ExtraPowers.instance.slowMotionLvl4Time.ToString();
                nextLevelNumber = ExtraPowers.instance.slowMotionLvl5Time.ToString();
                slowMoUpgradeCostText.text = slowMoLevel5Cost;
                break;
            case 5:
                activeTime = ExtraPowers.instance.slowMotionLvl5Time.ToString();
                slowMoUpgradeButton.transform.GetComponent<Image>().sprite = inactiveUpgradeButtonSpr;
                slowMoUpgradeCoinImage.SetActive(false);
                slowMoUpgradeFaText.SetActive(false);
                slowMoUpgradeCostText.text = string.Empty;
                break;
        } 

        slowMoActiveTimeText.text = secondFaText.faConvert() + " " + activeTime;

        if(nextLevelNumber != string.Empty)
        {
            slowMoNextLevelTime.text = secondFaText.faConvert() + " " + nextLevelNumber;
        }
        else
        {
            slowMoNextLevelTime.text = "...";
        }

        // COIN MAGNET
        nextLevelNumber = string.Empty;

        // Coin magnet uses coinMagnetLvl1Time for level 1 and writes its price into
        // magnetUpgradeCostText.
        switch (ExtraPowers.CoinMagnetLevel) 
        {
            case 1:
                activeTime = ExtraPowers.instance.coinMagnetLvl1Time.ToString();
                nextLevelNumber = ExtraPowers.instance.coinMagnetLvl2Time.ToString();
                magnetUpgradeCostText.text = coinMagnetLevel2Cost;
                break;
            case 2:
                activeTime = ExtraPowers.instance.coinMagnetLvl2Time.ToString();
                nextLevelNumber = ExtraPowers.instance.coinMagnetLvl3Time.ToString();
                magnetUpgradeCostText.text = coinMagnetLevel3Cost;
              
                break;
            case 3:
                activeTime = ExtraPowers.instance.coinMagnetLvl3Time.ToString();
                nextLevelNumber = ExtraPowers.instance.coinMagnetLvl4Time.ToString();
                magnetUpgradeCostText.text = coinMagnetLevel4Cost;
               
                break;
            case 4:
                activeTime = ExtraPowers.instance.coinMagnetLvl4Time.ToString();
                nextLevelNumber = ExtraPowers.instance.coinMagnetLvl5Time.ToString();
                magnetUpgradeCostText.text = coinMagnetLevel5Cost;
               
                break;
            case 5:
                activeTime = ExtraPowers.instance.coinMagnetLvl5Time.ToString();
                coinMagnetUpgradeButton.transform.GetComponent<Image>().sprite = inactiveUpgradeButtonSpr;
                coinMagnetUpgradeCoinImage.SetActive(false);
                coinMagnetUpgradeFaText.SetActive(false);
                magnetUpgradeCostText.text = string.Empty;      
                break;
        } 

        coinMagnetActiveTimeText.text =  secondFaText.faConvert() + " " + activeTime;

        // Unlike nitro and slow motion, a maxed coin magnet leaves this label empty rather than
        // "...".
        if(nextLevelNumber != string.Empty)
        {
            coinMagnetNextLevelTime.text = secondFaText.faConvert() + " " + nextLevelNumber;
        }
        else
        {
            coinMagnetNextLevelTime.text = string.Empty;
        }

        // SUPERPOWER
        nextLevelNumber = string.Empty;

        // Super power follows the same mapping, using superPowerLvl1Time for level 1.
        switch (ExtraPowers.SuperPowerLevel) 
        {
            case 1:
                activeTime = ExtraPowers.instance.superPowerLvl1Time.ToString();
                nextLevelNumber = ExtraPowers.instance.superPowerLvl2Time.ToString();
                superPowerUpgradeCostText.text = superPowerLevel2Cost;

                break;
            case 2:
                activeTime = ExtraPowers.instance.superPowerLvl2Time.ToString();
                nextLevelNumber = ExtraPowers.instance.superPowerLvl3Time.ToString();
                superPowerUpgradeCostText.text = superPowerLevel3Cost;
                break;
            case 3:
                activeTime = ExtraPowers.instance.superPowerLvl3Time.ToString();
                nextLevelNumber = ExtraPowers.instance.superPowerLvl4Time.ToString();
                superPowerUpgradeCostText.text = superPowerLevel4Cost;
                break;
            case 4:
                activeTime = ExtraPowers.instance.superPowerLvl4Time.ToString();
                nextLevelNumber = ExtraPowers.instance.superPowerLvl5Time.ToString();
                superPowerUpgradeCostText.text = superPowerLevel5Cost;
                break;
            case 5:
                activeTime = ExtraPowers.instance.superPowerLvl5Time.ToString();
                superPowerUpgradeButton.transform.GetComponent<Image>().sprite = inactiveUpgradeButtonSpr;
                superPowerUpgradeCoinImage.SetActive(false);
                superPowerUpgradeFaText.SetActive(false);
                superPowerUpgradeCostText.text = string.Empty;
                break;
        } 

        superPowerActiveTimeText.text = secondFaText.faConvert() + " " + activeTime;

        if(nextLevelNumber != string.Empty)
        {
            superPowerNextLevelTime.text = secondFaText.faConvert() + " " + nextLevelNumber;
        }
        else
        {
            superPowerNextLevelTime.text = string.Empty;
        }

        // SET STAR LEVEL
        for(int i = 0; i < nitroLevelStars.Length; i++)
        {
            // Only sets stars to activeStar and never restores the others, so lit stars stay lit
            // until the images are reset elsewhere.
            if(i + 1 <= ExtraPowers.NitroLevel)
            {
                nitroLevelStars[i].sprite = activeStar;
            }
        }

        for(int i = 0; i < slowMoLevelStars.Length; i++)
        {
            if(i + 1 <=  ExtraPowers.SlowMoLevel)
            {
                slowMoLevelStars[i].sprite = activeStar;
            }
        }

        for(int i = 0; i < coinMagnetLevelStars.Length; i++)
        {
            if(i + 1 <= ExtraPowers.CoinMagnetLevel)
            {
                coinMagnetLevelStars[i].sprite = activeStar;
            }
        }

        for(int i = 0; i < superPowerLevelStars.Length; i++)
        {
            if(i + 1 <= ExtraPowers.SuperPowerLevel)
            {
                superPowerLevelStars[i].sprite = activeStar;
            }
        }

        // Unit prices are read through the static instance, which Awake sets to this component.
        extraLiveCostText.text = instance.extraLiveCost;
        slowMotionCostText.text = instance.slowMotionItemCost;
        comboCostText.text = instance.comboX2Cost;
        nitroCostText.text = instance.nitroItemCost;
        coinMagnetCostText.text = instance.coinMagnetCost;
        superPowerCostText.text = instance.superPowerCost;

        // The combo count has no cap, so it shows the bare number while the others show stock
        // against their cap, e.g. 3 nitro with a cap of 5 reads "3 / 5".
        availableComboItem.text = PlayerProperty_Controller.instance.ComboItem.ToString();
        availableExtraLive.text = PlayerProperty_Controller.instance.ExtraLive.ToString() + " / " + maximumLive.ToString();
        availableNitroItem.text = PlayerProperty_Controller.instance.NitroItem.ToString() + " / " + maximumNitro.ToString();
        availableSlowMotionItem.text = PlayerProperty_Controller.instance.SlowMotionItem.ToString() + " / " + maximumSlowMo.ToString();
        availableCoinMagnetItem.text = PlayerProperty_Controller.instance.CoinMagnetItem.ToString() + " / " + maximumCoinMagnet.ToString();
        availableSuperPowerItem.text = PlayerProperty_Controller.instance.SuperPowerItem.ToString() + " / " + maximumSuperPower.ToString();

        // update player total money every times
        MenuCanvasController.instance.RefreshTotalMoney();
    }

}
