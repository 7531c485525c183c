/*
 * Keeps one persistent object that starts the Soomla store, waits until its event handler reports
 * the store ready, and then restores earlier transactions. Start initializes only outside the
 * tutorial, while InitSoomla does the same steps unconditionally for a later call.
 * RestoringPurchases compares each non-consumable item's store balance with the game's own unlock
 * flags. For any item owned in the store but not yet unlocked locally, it sets the flag, updates
 * the market UI and saves.
 */
using UnityEngine;
using Soomla.Store.Example;
using Soomla.Store;
using Firebase.Messaging;

public class SoomlaInitialiaze : MonoBehaviour
{
    /// <summary>
    /// Holds the first instance; later copies destroy their own GameObject in Awake.
    /// </summary>
    public static SoomlaInitialiaze inst = null;
    private Soomla.Store.Example.EventHandler handler;

    /// <summary>
    /// Becomes true only inside SoomlaCheckInit, after the readiness and tutorial checks pass, and
    /// is never reset here.
    /// </summary>
    public static bool soomlaInited = false;

    void Awake()
    {
        if (inst == null)
        {
            inst = this;
        }
        else if (inst != this)
        {
            Destroy(gameObject);
        }

        // Keeps the surviving instance and its repeating check alive across scene loads.
        DontDestroyOnLoad(this.gameObject);
    }

    void SoomlaCheckInit()
    {
        // Polled by InvokeRepeating. While the store is not ready or a tutorial is running, it
        // returns and is tried again three seconds later.
        if (handler.isSoomlaInited() && (GameController.gameState != GameState.Tutorial) && (!UITutorialCtrl.startUITutorial))
        {
            // Cancelling by name stops every pending repeat of this method, including a second
            // schedule added by calling InitSoomla again.
            CancelInvoke("SoomlaCheckInit");
            soomlaInited = true;
            // The restore is requested once per successful check, and the cancel above keeps it
            // from repeating.
            SoomlaStore.RestoreTransactions();
        }
    }

    // Use this for initialization
    void Start()
    {
        // During the tutorial nothing is created and no polling starts, which leaves handler null
        // until InitSoomla runs.
        if (GameController.gameState != GameState.Tutorial && (!UITutorialCtrl.startUITutorial))
        {
            handler = new Soomla.Store.Example.EventHandler();
            SoomlaStore.Initialize(new SoomlaStoreAssets());

            // The first check comes after 1 second, then every 3 seconds until SoomlaCheckInit
            // cancels it.
            InvokeRepeating("SoomlaCheckInit", 1.0f, 3.0f);
        }

    }

    /// <summary>
    /// Same steps as Start but without the tutorial guard; SoomlaCheckInit still waits for the
    /// tutorial to end before marking the store ready.
    /// </summary>
    public void InitSoomla()
    {
        handler = new Soomla.Store.Example.EventHandler();
        SoomlaStore.Initialize(new SoomlaStoreAssets());

        InvokeRepeating("SoomlaCheckInit", 1.0f, 3.0f);
    }


    public void RestoringPurchases()
    {
        // Each block follows one pattern. It skips items the local flag already marks as owned;
        // otherwise a positive balance unlocks the item, disables its market entry and saves at
        // once. Calling this again therefore changes nothing once all owned items are unlocked.
        if (!TelvelinMarketController.parentPrays && StoreInventory.GetItemBalance("parentPrays") > 0)
        {
            TelvelinMarketController.parentPrays = true;
            TelvelinMarketUI.instance.UnActiveParentsPray();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        if (!TelvelinMarketController.rentPlusOne && StoreInventory.GetItemBalance("rentPlusOne") > 0)
        {
            TelvelinMarketController.rentPlusOne = true;
            TelvelinMarketUI.instance.UnActiveBoopalor();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        if (!TelvelinMarketController.rentPlusTwo && StoreInventory.GetItemBalance("rentPlusTwo") > 0)
        {
            TelvelinMarketController.rentPlusTwo = true;
            TelvelinMarketUI.instance.UnActiveConditionar();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        if (!TelvelinMarketController.providence && StoreInventory.GetItemBalance("providence") > 0)
        {
            TelvelinMarketController.providence = true;
            TelvelinMarketUI.instance.UnActiveProvidence();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        if (!TelvelinMarketController.coinMagnetPlus && StoreInventory.GetItemBalance("coinMagnetPlus") > 0)
        {
            TelvelinMarketController.coinMagnetPlus = true;
            TelvelinMarketUI.instance.UnActiveAttractiveGod();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        if (!TelvelinMarketController.nitroPlus && StoreInventory.GetItemBalance("nitroPlus") > 0)
        {
            TelvelinMarketController.nitroPlus = true;
            TelvelinMarketUI.instance.UnActiveFastfurious();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        if (!TelvelinMarketController.slowMoPlus && StoreInventory.GetItemBalance("slowMoPlus") > 0)
        {
            TelvelinMarketController.slowMoPlus = true;
            TelvelinMarketUI.instance.UnActiveBernardWatch();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        if (!TelvelinMarketController.superPowerPlus && StoreInventory.GetItemBalance("superPowerPlus") > 0)
        {
            TelvelinMarketController.superPowerPlus = true;
            TelvelinMarketUI.instance.UnActiveFuelCart();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        if (!TelvelinMarketController.halfCoinItemWatchAds && StoreInventory.GetItemBalance("halfCoinWatchAds") > 0)
        {
            // Unlike most blocks, this one also changes timers: both watch-video timers are reset,
            // then halved, before the UI and save steps.
            TelvelinMarketController.halfCoinItemWatchAds = true;
            CountDownTimer.instance.ResetWatchVideoCoinTimer();
            CountDownTimer.instance.ResetWatchVideoItemTimer();
            CountDownTimer.instance.MakeHalfWatchVideoCoinTime();
            CountDownTimer.instance.MakeHalfWatchVideoItemTime();
            TelvelinMarketUI.instance.UnActiveAdsLover();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        if (!TelvelinMarketController.halfTicketTime && StoreInventory.GetItemBalance("halfTicketTime") > 0)
        {
            TelvelinMarketController.halfTicketTime = true;
            // The flag guard above means FreeBuyTicket runs only on the first pass that finds this
            // item with a positive balance.
            TicketSystem_Controller.instance.MakeHalfFillTicketTime();
            TicketSystem_Controller.instance.FreeBuyTicket();
            TelvelinMarketUI.instance.UnActiveExpressMail();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        if (!TelvelinMarketController.kingCasset && StoreInventory.GetItemBalance("kingCasset") > 0)
        {
            TelvelinMarketController.kingCasset = true;
            TelvelinMarketUI.instance.UnActiveKingCasset();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        //مسافر ها
        if (!TelvelinMarketController.pinkPantherPassenger && StoreInventory.GetItemBalance("pinkPantherPassenger") > 0)
        {
            // Passenger items follow the same flag, UI and save pattern as the market items above.
            TelvelinMarketController.pinkPantherPassenger = true;
            TelvelinMarketUI.instance.UnActivePinkPantherPa();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        if (!TelvelinMarketController.spiderManPassenger && StoreInventory.GetItemBalance("spiderManPassenger") > 0)
        {
            TelvelinMarketController.spiderManPassenger = true;
            TelvelinMarketUI.instance.UnActiveSpidermanPa();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        if (!TelvelinMarketController.undertakerPassenger && StoreInventory.GetItemBalance("undertakerPassenger") > 0)
        {
            TelvelinMarketController.undertakerPassenger = true;
            TelvelinMarketUI.instance.UnActiveUndertakerPa();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        if (!TelvelinMarketController.batmanPassenger && StoreInventory.GetItemBalance("batmanPassenger") > 0)
        {
            TelvelinMarketController.batmanPassenger = true;
            TelvelinMarketUI.instance.UnActiveBatmanPa();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        if (!TelvelinMarketController.sonicPassenger && StoreInventory.GetItemBalance("sonicPassenger") > 0)
        {
            TelvelinMarketController.sonicPassenger = true;
            TelvelinMarketUI.instance.UnActiveSonicPa();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        if (!TelvelinMarketController.raphaelPassenger && StoreInventory.GetItemBalance("raphaelPassenger") > 0)
        {
            TelvelinMarketController.raphaelPassenger = true;
            TelvelinMarketUI.instance.UnActiveRaphaelPa();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        if (!TelvelinMarketController.noMoreDollPassenger && StoreInventory.GetItemBalance("noMoreDollPassenger") > 0)
        {
            TelvelinMarketController.noMoreDollPassenger = true;
            TelvelinMarketUI.instance.UnActiveNMDPa();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        if (!TelvelinMarketController.donate && StoreInventory.GetItemBalance("donate") > 0)
        {
            TelvelinMarketController.donate = true;
            TelvelinMarketUI.instance.UnActiveDonate();
            SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
        }

        // Cars use no market flag: ownership comes from CheckUnlockCar, and the car is saved
        // before SetCarProperty is applied.
        if (!PlayerProperty_Controller.instance.CheckUnlockCar(CarModel.Lamburgini_countach) && StoreInventory.GetItemBalance("lamburgini_car") > 0)
        {
            SaveLoad_Controller.instance.SaveCar(CarModel.Lamburgini_countach);
            PlayerProperty_Controller.instance.SetCarProperty(CarModel.Lamburgini_countach);
        }

        if (!PlayerProperty_Controller.instance.CheckUnlockCar(CarModel.Pegou206_sport) && StoreInventory.GetItemBalance("pegou206_car") > 0)
        {
            SaveLoad_Controller.instance.SaveCar(CarModel.Pegou206_sport);
            PlayerProperty_Controller.instance.SetCarProperty(CarModel.Pegou206_sport);
        }

        if (!PlayerProperty_Controller.instance.CheckUnlockCar(CarModel.Nissan_gold) && StoreInventory.GetItemBalance("nissan_car") > 0)
        {
            SaveLoad_Controller.instance.SaveCar(CarModel.Nissan_gold);
            PlayerProperty_Controller.instance.SetCarProperty(CarModel.Nissan_gold);
        }
    }
}
