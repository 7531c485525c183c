/*
 * Starts in-app purchases through the Soomla StoreInventory. Each public Buy method either passes
 * an item id straight to BuyItem, or records a ShopProduct in shopProductType and lets
 * FinializeShopRequest map it to its coin-pack or car item id. Coin amounts for the packs live in
 * static fields that Start registers with DataHider under string keys, and the CountOf properties
 * read them back through the same keys. A separate coroutine path reports a purchase to a remote
 * log with a hashed key and runs FinializeShopRequest on an "ok" reply; a network error offers a
 * retry through SendPayLoad.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using Soomla;
using Soomla.Store;

public class SoomlaBuyItems : MonoBehaviour
{
    /// <summary>
    /// Set in Awake with no duplicate check, so the last instance to wake is the one other scripts
    /// reach.
    /// </summary>
    public static SoomlaBuyItems instance;
    public string NoNetMessageYesText;
    public string NoNetMessageNotext; 
    /// <summary>
    /// Shared between the Buy methods and FinializeShopRequest, so it must be set before
    /// FinializeShopRequest runs. It keeps its last value, so a payload retry buys the same
    /// product.
    /// </summary>
    private ShopProduct shopProductType;
    private string productName;
    private static int countOfSmallPackCoins = 25000;
    private static int countOfMediumPackCoins = 75000;
    private static int countOfLargePackCoins = 180000;
    private static int countOfVeryLargePackCoins = 650000;
    private static int countOfVeryVeryLargePackCoins = 1250000;
    private static int countOfCustomePackCoins = 1000;
    private string randNum;
    private string sendPayLoadLink = "http://www.iap-log.example/iaplog_submit.php";


    /// <summary>
    /// Each getter reads its pack size through GetIntTrueValue with the same key Start used to
    /// register the field, so the key strings here and in Start must match exactly.
    /// </summary>
    public static int CountOfSmalPackCoins
    {
        get { return DataHiderTool.DataHider.GetIntTrueValue("smallPack", ref countOfSmallPackCoins); }
    }

    public static int CountOfMediumPackCoins
    {
        get { return DataHiderTool.DataHider.GetIntTrueValue("mediumPack", ref countOfMediumPackCoins); }
    }

    public static int CountOfLargePackCoins
    {
        get { return DataHiderTool.DataHider.GetIntTrueValue("largePack", ref countOfLargePackCoins); }
    }

    public static int CountOfVeryLargePackCoins
    {
        get { return DataHiderTool.DataHider.GetIntTrueValue("veryLargePack", ref countOfVeryLargePackCoins); }
    }

    public static int CountOfVeryVeryLargePackCoins
    {
        get { return DataHiderTool.DataHider.GetIntTrueValue("veryVeryLargePack", ref countOfVeryVeryLargePackCoins); }
    }

    public static int CountOfCustomePackCoins
    {
        get { return DataHiderTool.DataHider.GetIntTrueValue("customePack", ref countOfCustomePackCoins); }
        // Setting a custom amount stores the raw value first and then registers it again under
        // "customePack", the key the getter reads.
        set
        {
            countOfCustomePackCoins = value;
            DataHiderTool.DataHider.HideIntegerVariable("customePack", ref countOfCustomePackCoins);
        }
    }

    void Awake()
    {
        instance = this;  
    }

	// Use this for initialization
	void Start ()
    {
        // Runs once at startup and registers all six pack sizes, each under the key its CountOf
        // property reads.
        DataHiderTool.DataHider.HideIntegerVariable("smallPack", ref countOfSmallPackCoins);
        DataHiderTool.DataHider.HideIntegerVariable("mediumPack", ref countOfMediumPackCoins);
        DataHiderTool.DataHider.HideIntegerVariable("largePack", ref countOfLargePackCoins);
        DataHiderTool.DataHider.HideIntegerVariable("veryLargePack", ref countOfVeryLargePackCoins);
        DataHiderTool.DataHider.HideIntegerVariable("veryVeryLargePack", ref countOfVeryVeryLargePackCoins);
        DataHiderTool.DataHider.HideIntegerVariable("customePack", ref countOfCustomePackCoins);
    }

    public void BuySmallPack()
    {
        //Make an in app purchase
        shopProductType = ShopProduct.Small_Coin;
        // Coin packs and cars go through FinializeShopRequest, which turns shopProductType into
        // the store item id.
        FinializeShopRequest();
    }

    public void BuyMediumPack()
    {
        //Make an in app purchase
        shopProductType = ShopProduct.Medium_Coin;
        FinializeShopRequest();
    }

    public void BuyLargePack()
    {
        //Make an in app purchase
        shopProductType = ShopProduct.Large_Coin;
        FinializeShopRequest();
    }

    public void BuyVeryLargePack()
    {
        //Make an in app purchase
        shopProductType = ShopProduct.VeryLarge_Coin;
        FinializeShopRequest();
    }

    public void BuyVeryVeryLargePack()
    {
        //Make an in app purchase
        shopProductType = ShopProduct.VeryVeryLarge_Coin;
        FinializeShopRequest();
    }
    
    public void BuyCustomeCoinPack()
    {
        //Make an in app purchase
        shopProductType = ShopProduct.Custom_Coin;
        FinializeShopRequest();
    }

    public void BuyLamborginiCar()
    {
        shopProductType = ShopProduct.Lamburgini_Car;
        FinializeShopRequest();
    }

    public void BuyPegouCar()
    {
        shopProductType = ShopProduct.Pegou206_Car;
        FinializeShopRequest();
    }

    public void BuyNissanCar()
    {
        shopProductType = ShopProduct.Nissan_Car;
        FinializeShopRequest();
    }

    //Items
    public void BuyParentPrays()
    {
        // Market items and passengers skip shopProductType and pass their item id directly. The
        // second argument is the same fixed payload string used by every BuyItem call here.
        StoreInventory.BuyItem("parentPrays", "D3dS3p@7651");
    }

    public void BuyRentPlusOne()
    {
        StoreInventory.BuyItem("rentPlusOne", "D3dS3p@7651");
    }

    public void BuyRentPlusTwo()
    {
        StoreInventory.BuyItem("rentPlusTwo", "D3dS3p@7651");
    }

    public void BuyProvidence()
    {
        StoreInventory.BuyItem("providence", "D3dS3p@7651");
    }

    public void BuyCoinMagnetPlus()
    {
        StoreInventory.BuyItem("coinMagnetPlus", "D3dS3p@7651");
    }

    public void BuyNitroPlus()
    {
        StoreInventory.BuyItem("nitroPlus", "D3dS3p@7651");
    }

    public void BuySlowMoPlus()
    {
        StoreInventory.BuyItem("slowMoPlus", "D3dS3p@7651");
    }

    public void BuySuperPowerPlus()
    {
        StoreInventory.BuyItem("superPowerPlus", "D3dS3p@7651");
    }

    public void BuyHalfCoinWatchAds()
    {
        StoreInventory.BuyItem("halfCoinWatchAds", "D3dS3p@7651");
    }

    public void BuyHalfTicketTime()
    {
        StoreInventory.BuyItem("halfTicketTime", "D3dS3p@7651");
    }

    public void BuyKingCasset()
    {
        StoreInventory.BuyItem("kingCasset", "D3dS3p@7651");
    }

    //مسافر ها
    public void BuyPinkPantherPassenger()
    {
        StoreInventory.BuyItem("pinkPantherPassenger", "D3dS3p@7651");
    }

    public void BuySpiderManPassenger()
    {
        StoreInventory.BuyItem("spiderManPassenger", "D3dS3p@7651");
    }

    public void BuyUndertakerPassenger()
    {
        StoreInventory.BuyItem("undertakerPassenger", "D3dS3p@7651");
    }

    public void BuyBatmanPassenger()
    {
        StoreInventory.BuyItem("batmanPassenger", "D3dS3p@7651");
    }

    public void BuySonicPassenger()
    {
        StoreInventory.BuyItem("sonicPassenger", "D3dS3p@7651");
    }

    public void BuyMarioPassenger()
    {
        StoreInventory.BuyItem("marioPassenger", "D3dS3p@7651");
    }

    public void BuyRaphaelPassenger()
    {
        StoreInventory.BuyItem("raphaelPassenger", "D3dS3p@7651");
    }

    public void BuyNoMoreDollPassenger()
    {
        StoreInventory.BuyItem("noMoreDollPassenger", "D3dS3p@7651");
    }

    //پروژه خیرین
    public void BuyDonate()
    {
        StoreInventory.BuyItem("donate", "D3dS3p@7651");
    }

    void SendPayLoad()
    {
        // Shows a wait dialog with StopSendingPayLoad as its callback, then restarts the coroutine
        // by name. Stopping it first keeps a repeated call from running two requests at once.
        DialogBoxController.instance.ShowWaitMessage(20, StopSendingPayLoad);
        StopCoroutine("cSendPayLoad");
        StartCoroutine("cSendPayLoad");
    }

    public void StopSendingPayLoad()
    {
        // Stops every coroutine on this component, not just the payload one, before showing the
        // connection error.
        StopAllCoroutines();
        DialogBoxController.instance.ShowConnectionErrorMessage();
    }

    IEnumerator cSendPayLoad()
    {
        byte[] randomBytes = new byte[4];
        using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
        {
            rng.GetBytes(randomBytes);
        }
        // Picks a number from 100000 up to 9999998. The random unsigned value is reduced modulo
        // 9899999 and offset by 100000; for example, 9900000 gives 1 and randNum "100001".
        randNum = (100000 + (int)(System.BitConverter.ToUInt32(randomBytes, 0) % (9999999u - 100000u))).ToString();
        // The hash input joins the device id, the random key, the product name and a fixed salt in
        // that order. The query string sends everything except the salt, so a receiver can only
        // rebuild the hash by joining the same values in this order with the same salt.
        string symevio = SystemInfo.deviceUniqueIdentifier + randNum + productName + "<PAYLOAD_HASH_SALT>";
        string siawMd5 = MD5Test.Md5Sum(symevio);
        WWW sendRequest = new WWW(sendPayLoadLink + "?" + "uID=" + SystemInfo.deviceUniqueIdentifier + "&key=" + randNum + "&product=" + productName + "&hash=" + siawMd5);
        yield return sendRequest;

        if (sendRequest.error == null)
        {
            // Only an exact "ok" body completes the purchase, and only "no" reports failure; any
            // other body does neither.
            if (sendRequest.text == "ok")
            {
                FinializeShopRequest();
            }
            else if (sendRequest.text == "no")
            {
                DialogBoxController.instance.ShowUnsuccessfulShopingMessage();
            }
        }
        else
        {
            // On a network error, the dialog's retry choice calls SendPayLoad again, which
            // restarts the whole exchange with a fresh random key.
            DialogBoxController.instance.ShowNoNetMessage(NoNetMessageNotext, NoNetMessageYesText ,SendPayLoad, DialogBoxController.instance.CloseDialogBox);
        }
    }

    void FinializeShopRequest()
    {
        // Custom_Coin buys custom_coinPack whatever CountOfCustomePackCoins holds, and a value
        // with no case buys nothing.
        switch (shopProductType)
        {
            case ShopProduct.Small_Coin:
                StoreInventory.BuyItem("small_coinPack", "D3dS3p@7651");
                break;
            case ShopProduct.Medium_Coin:
                StoreInventory.BuyItem("medium_coinPack", "D3dS3p@7651");
                break;
            case ShopProduct.Large_Coin:
                StoreInventory.BuyItem("large_coinPack", "D3dS3p@7651");
                break;
            case ShopProduct.VeryLarge_Coin:
                StoreInventory.BuyItem("veryLarge_coinPack", "D3dS3p@7651");
                break;
            case ShopProduct.VeryVeryLarge_Coin:
                StoreInventory.BuyItem("veryVeryLarge_coinPack", "D3dS3p@7651");
                break;
            case ShopProduct.Custom_Coin:
                StoreInventory.BuyItem("custom_coinPack", "D3dS3p@7651");
                break;
            case ShopProduct.Lamburgini_Car:
                StoreInventory.BuyItem("lamburgini_car", "D3dS3p@7651");
                break;
            case ShopProduct.Pegou206_Car:
                StoreInventory.BuyItem("pegou206_car", "D3dS3p@7651");
                break;
            case ShopProduct.Nissan_Car:
                StoreInventory.BuyItem("nissan_car", "D3dS3p@7651");
                break;
        }
    }
}
