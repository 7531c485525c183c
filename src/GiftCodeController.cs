/*
 * Redeems a gift code typed by the player. The button opens a touch keyboard on Android, and
 * Update polls that keyboard each frame until input is confirmed. The giftProcess coroutine then
 * posts the device identifier and the code to the server. Its JSON reply is parsed into a Gift
 * and, by type, either adds coins, unlocks a car or unlocks one market item, each followed by a
 * save. A wait dialog runs alongside the request with StopGiftProcess as its callback. On any
 * other platform the keyboard step is skipped and a fixed code is sent at once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GiftCodeController : MonoBehaviour
{
    /// <summary>
    /// Non-null only while a keyboard opened by OpenKeyboard is pending; Update clears it after a
    /// confirmed entry so the request starts once.
    /// </summary>
    private TouchScreenKeyboard keyboard;

    [SpaceAttribute(8)]
    public Button enterGiftCodeButton;
    /// <summary>
    /// Label for the OK button of the result dialog shown after a successful request.
    /// </summary>
    public string okDialogBoxFa;

    /// <summary>
    /// Set in Start from the device's unique identifier and sent as the uID form field.
    /// </summary>
    private string uID;
    /// <summary>
    /// Holds the last entered code and is passed back to the keyboard as its initial text, so a
    /// reopened keyboard shows the previous entry.
    /// </summary>
    private string giftCode;

    /// <summary>
    /// Built when this component is created from InitializeOnline.baseUrl, so later changes to
    /// baseUrl do not affect this address.
    /// </summary>
    private string giftCodeURL = InitializeOnline.baseUrl + "Giftcode";

    void Start()
    {
        uID = SystemInfo.deviceUniqueIdentifier;

        // The listener is only added when a button is assigned; without one, OpenKeyboard has to
        // be called from elsewhere.
        if (enterGiftCodeButton != null)
            enterGiftCodeButton.onClick.AddListener(OpenKeyboard);
    }

    void Update()
    {
        if (keyboard != null)
        {
            // Cancelled input is ignored and the field stays set, so nothing is sent until
            // OpenKeyboard replaces the keyboard.
            if (keyboard.done && !keyboard.wasCanceled)
            {
                giftCode = keyboard.text;

                StartCoroutine("giftProcess");
                // Clearing the keyboard right after starting the request keeps the next frame from
                // starting a second one.
                keyboard = null;
                // If the wait dialog fires StopGiftProcess before the reply arrives, the request
                // coroutine is stopped and a connection error is shown.
                DialogBoxController.instance.ShowWaitMessage(15, StopGiftProcess);
            }
        }
    }

    public void OpenKeyboard()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Keeps the text input field above the keyboard visible while typing.
            TouchScreenKeyboard.hideInput = false;

            // Opens a single-line keyboard with autocorrection, secure entry and alert off, seeded
            // with the previous code; Update picks up the result.
            keyboard = TouchScreenKeyboard.Open(giftCode, TouchScreenKeyboardType.Default, false, false, false, false, "Enter Your Code");
        }
        else
        {
            // Other platforms skip the keyboard and submit a fixed code immediately, following the
            // same request and wait-dialog path as Update.
            giftCode = "lamber";
            StartCoroutine("giftProcess");
            DialogBoxController.instance.ShowWaitMessage(15, StopGiftProcess);
        }
    }

    /// <summary>
    /// Posts uID and gc as form fields and yields until the request finishes; a null error means a
    /// body arrived, which is then read as Gift JSON.
    /// </summary>
    IEnumerator giftProcess()
    {
        WWWForm form = new WWWForm();
        form.AddField("uID", uID);
        form.AddField("gc", giftCode);

        WWW giftRequest = new WWW(giftCodeURL, form);
        yield return giftRequest;

        if(giftRequest.error == null)
        {
            // int.Parse on amount throws on text that is not an integer, and an exception here
            // ends the coroutine.
            Gift gift = JsonUtility.FromJson<Gift>(giftRequest.text);

            // A type value matching no case grants nothing but still closes the wait dialog and
            // shows the gift description.
            switch((GiftType)gift.type)
            {
                case GiftType.Coin:
                    // Coins are added, the menu total refreshed and the money saved, so the
                    // display and the stored value both follow the new total.
                    PlayerProperty_Controller.instance.AddTotalMoney(int.Parse(gift.amount));
                    MenuCanvasController.instance.RefreshTotalMoney();
                    SaveLoad_Controller.instance.SaveMoney();
                    break;
                case GiftType.Car:
                    UnlockCar((CarModel)gift.index);
                    break;
                case GiftType.TelvelinStuff:
                    UnlockTelvelinStuff((TelvelinStuff)gift.index);
                    break;
            }

            // The wait dialog is closed before the result message appears; that message's OK
            // button only closes it.
            DialogBoxController.instance.CloseDialogBox();
            DialogBoxController.instance.ShowCustomeMessage(gift.description, okDialogBoxFa, DialogBoxController.instance.CloseDialogBox);
        }
        else
        {
            // Any request error shows the no-network message and grants nothing.
            DialogBoxController.instance.ShowNoNetMessage();
        }
    }

    /// <summary>
    /// Serves as the wait dialog's callback; StopAllCoroutines halts giftProcess and every other
    /// coroutine on this component.
    /// </summary>
    public void StopGiftProcess()
    {
        StopAllCoroutines();
        DialogBoxController.instance.ShowConnectionErrorMessage();
    }

    /// <summary>
    /// Sets the car property and then saves that car; used by the Car gift type.
    /// </summary>
    public void UnlockCar(CarModel model)
    {
        PlayerProperty_Controller.instance.SetCarProperty(model);
        SaveLoad_Controller.instance.SaveCar(model);
    }

    /// <summary>
    /// Each case sets the matching static flag on TelvelinMarketController, updates that item's
    /// market UI entry and saves market state; an unlisted value does nothing.
    /// </summary>
    public void UnlockTelvelinStuff(TelvelinStuff stuff)
    {
        switch (stuff)
        {
            case TelvelinStuff.ParentPrays:
                TelvelinMarketController.parentPrays = true;
                TelvelinMarketUI.instance.UnActiveParentsPray();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;
            case TelvelinStuff.RenPlusOne:
                TelvelinMarketController.rentPlusOne = true;
                TelvelinMarketUI.instance.UnActiveBoopalor();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;
            case TelvelinStuff.RentPlusTwo:
                TelvelinMarketController.rentPlusTwo = true;
                TelvelinMarketUI.instance.UnActiveConditionar();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;
            case TelvelinStuff.Providence:
                TelvelinMarketController.providence = true;
                TelvelinMarketUI.instance.UnActiveProvidence();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;
            case TelvelinStuff.CoinMagnetPlus:
                TelvelinMarketController.coinMagnetPlus = true;
                TelvelinMarketUI.instance.UnActiveAttractiveGod();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;
            case TelvelinStuff.NitroPlus:
                TelvelinMarketController.nitroPlus = true;
                TelvelinMarketUI.instance.UnActiveFastfurious();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;
            case TelvelinStuff.SlowMoPlus:
                TelvelinMarketController.slowMoPlus = true;
                TelvelinMarketUI.instance.UnActiveBernardWatch();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;
            case TelvelinStuff.SuperPowerPlus:
                TelvelinMarketController.superPowerPlus = true;
                TelvelinMarketUI.instance.UnActiveFuelCart();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;

            // This item also resets both watch-video timers before halving their times.
            case TelvelinStuff.HalfCoinItemWatchAds:
                TelvelinMarketController.halfCoinItemWatchAds = true;
                CountDownTimer.instance.ResetWatchVideoCoinTimer();
                CountDownTimer.instance.ResetWatchVideoItemTimer();
                CountDownTimer.instance.MakeHalfWatchVideoCoinTime();
                CountDownTimer.instance.MakeHalfWatchVideoItemTime();
                TelvelinMarketUI.instance.UnActiveAdsLover();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;
            // Also halves the ticket fill time and calls FreeBuyTicket before the UI update.
            case TelvelinStuff.HalfTicketTime:
                TelvelinMarketController.halfTicketTime = true;
                TicketSystem_Controller.instance.MakeHalfFillTicketTime();
                TicketSystem_Controller.instance.FreeBuyTicket();
                TelvelinMarketUI.instance.UnActiveExpressMail();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;
            case TelvelinStuff.KingCasset:
                TelvelinMarketController.kingCasset = true;
                TelvelinMarketUI.instance.UnActiveKingCasset();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;
            case TelvelinStuff.PinkPantherPass:
                TelvelinMarketController.pinkPantherPassenger = true;
                TelvelinMarketUI.instance.UnActivePinkPantherPa();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;
            case TelvelinStuff.SpiderManPass:
                TelvelinMarketController.spiderManPassenger = true;
                TelvelinMarketUI.instance.UnActiveSpidermanPa();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;
            case TelvelinStuff.UndertTakerPass:
                TelvelinMarketController.undertakerPassenger = true;
                TelvelinMarketUI.instance.UnActiveUndertakerPa();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;
            case TelvelinStuff.BatmanPass:
                TelvelinMarketController.batmanPassenger = true;
                TelvelinMarketUI.instance.UnActiveBatmanPa();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;
            case TelvelinStuff.SonicPass:
                TelvelinMarketController.sonicPassenger = true;
                TelvelinMarketUI.instance.UnActiveSonicPa();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;
            case TelvelinStuff.MarioPass:
                TelvelinMarketController.marioPassenger = true;
                TelvelinMarketUI.instance.UnActiveMarioPa();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;
            case TelvelinStuff.RaphaelPass:
                TelvelinMarketController.raphaelPassenger = true;
                TelvelinMarketUI.instance.UnActiveRaphaelPa();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;
            case TelvelinStuff.NoMorDollsPass:
                TelvelinMarketController.noMoreDollPassenger = true;
                TelvelinMarketUI.instance.UnActiveNMDPa();
                SaveLoad_Controller.instance.SaveTelvelinMarketStuff();
                break;
        }
    }
}
