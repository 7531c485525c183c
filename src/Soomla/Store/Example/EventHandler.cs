/*
 * Subscribes to Soomla store events when constructed and turns each market purchase into an
 * in-game grant. onMarketPurchase reads orderId and purchaseToken from the extra dictionary. It
 * accepts the purchase only if those two are equal or the payload matches a fixed string. It then
 * branches on the item id: coin packs and cars pass through finalizeShoping or finalizeCarShoping
 * via the shopProdType field, and market items are set inline. After any accepted purchase it
 * saves money, refreshes the total, may show a success message and turns off banner ads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Soomla;

namespace Soomla.Store.Example
{
	public class EventHandler
	{
		/// <summary>
		/// Set by onMarketPurchase just before finalizeShoping or finalizeCarShoping, which switch
		/// on it; it keeps its last value between purchases.
		/// </summary>
		private ShopProduct shopProdType;
		/// <summary>
		/// False until the store raises its initialized event; nothing here resets it.
		/// </summary>
		private bool soomlaInited;

		/// <summary>
		/// Handlers are added to static events and never removed here, so constructing a second
		/// instance makes every event run its handlers twice.
		/// </summary>
		public EventHandler() {
			StoreEvents.OnMarketPurchase += onMarketPurchase;
			StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
			StoreEvents.OnMarketPurchaseCancelled += onMakerketPurchaseCanceled;
			StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
		}

		public bool isSoomlaInited() {
			return this.soomlaInited;
		}

		public void onSoomlaStoreInitialized() {
			this.soomlaInited = true;
		}

		/// <summary>
		/// Only closes the dialog box; nothing is granted or saved.
		/// </summary>
		public void onMakerketPurchaseCanceled(PurchasableVirtualItem pvi)
		{
			DialogBoxController.instance.CloseDialogBox();
		}

		public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
			// Both default to empty, so a purchase whose extra data carries neither key passes the
			// equality test below.
			string orderId = string.Empty;
			string purchaseToken = string.Empty;

			// ContainsKey is called on extra directly, so extra must be non-null.
			if (extra.ContainsKey ("orderId")) {
				orderId = extra ["orderId"];
			}

			if (extra.ContainsKey ("purchaseToken")) {
				purchaseToken = extra ["purchaseToken"];
			}

			// When neither condition holds, the unsuccessful-purchase branch at the end runs
			// instead.
			if (orderId == purchaseToken || payload == "YOUR_PURCHASE_PAYLOAD") {

			// Coin packs record their product in shopProdType and let finalizeShoping add the
			// coins and log the transaction.
			if (pvi.ItemId == "small_coinPack") {
                    shopProdType = ShopProduct.Small_Coin;

                    finalizeShoping();
			}
			else if (pvi.ItemId == "medium_coinPack") {
                    shopProdType = ShopProduct.Medium_Coin;

                    finalizeShoping();
			}
			else if (pvi.ItemId == "large_coinPack") {
                    shopProdType = ShopProduct.Large_Coin;

                    finalizeShoping();

			}
			else if (pvi.ItemId == "veryLarge_coinPack") {
                    shopProdType = ShopProduct.VeryLarge_Coin;

                    finalizeShoping();

			}
			else if (pvi.ItemId == "veryVeryLarge_coinPack") {
                    shopProdType = ShopProduct.VeryVeryLarge_Coin;

                    finalizeShoping();

            }
			else if (pvi.ItemId == "custom_coinPack") {
                    shopProdType = ShopProduct.Custom_Coin;

                    finalizeShoping();
			}
			else if (pvi.ItemId == "lamburgini_car") {
				// When the garage page is hidden, the car is saved and set directly; when it is
				// showing, the purchase is finished through finalizeCarShoping and
				// CarShopUiController instead.
				if (!MenuCanvasController.instance.garagePage.activeSelf) {
					SaveLoad_Controller.instance.SaveCar (CarModel.Lamburgini_countach);
					PlayerProperty_Controller.instance.SetCarProperty (CarModel.Lamburgini_countach);

				} else {

                    // shopProdType must be set first because finalizeCarShoping switches on it.
                    shopProdType = ShopProduct.Lamburgini_Car;
					finalizeCarShoping();
				}
			}
			else if (pvi.ItemId == "pegou206_car") {
				if (!MenuCanvasController.instance.garagePage.activeSelf) {
					SaveLoad_Controller.instance.SaveCar (CarModel.Pegou206_sport);
					PlayerProperty_Controller.instance.SetCarProperty (CarModel.Pegou206_sport);

				} else {

                    shopProdType = ShopProduct.Pegou206_Car;
					finalizeCarShoping();
				}
			}
			else if (pvi.ItemId == "nissan_car") {
				if (!MenuCanvasController.instance.garagePage.activeSelf) {
					SaveLoad_Controller.instance.SaveCar (CarModel.Nissan_gold);
					PlayerProperty_Controller.instance.SetCarProperty (CarModel.Nissan_gold);

				} else {

                    shopProdType = ShopProduct.Nissan_Car;
					finalizeCarShoping();
				}
			}
				else if (pvi.ItemId == "parentPrays") {
					TelvelinMarketController.parentPrays = true;
					TelvelinMarketUI.instance.UnActiveParentsPray ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "rentPlusOne") {
					TelvelinMarketController.rentPlusOne = true;
					TelvelinMarketUI.instance.UnActiveBoopalor ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "rentPlusTwo") {
					TelvelinMarketController.rentPlusTwo = true;
					TelvelinMarketUI.instance.UnActiveConditionar ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "providence") {
					TelvelinMarketController.providence = true;
					TelvelinMarketUI.instance.UnActiveProvidence ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "coinMagnetPlus") {
					TelvelinMarketController.coinMagnetPlus = true;
					TelvelinMarketUI.instance.UnActiveAttractiveGod ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "nitroPlus") {
					TelvelinMarketController.nitroPlus = true;
					TelvelinMarketUI.instance.UnActiveFastfurious ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "slowMoPlus") {
					TelvelinMarketController.slowMoPlus = true;
					TelvelinMarketUI.instance.UnActiveBernardWatch ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "superPowerPlus") {
					TelvelinMarketController.superPowerPlus = true;
					TelvelinMarketUI.instance.UnActiveFuelCart ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "halfCoinWatchAds") {
					// Both watch-video timers are reset before their times are halved.
					TelvelinMarketController.halfCoinItemWatchAds = true;
					CountDownTimer.instance.ResetWatchVideoCoinTimer();
					CountDownTimer.instance.ResetWatchVideoItemTimer();
					CountDownTimer.instance.MakeHalfWatchVideoCoinTime ();
					CountDownTimer.instance.MakeHalfWatchVideoItemTime ();
					TelvelinMarketUI.instance.UnActiveAdsLover ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "halfTicketTime") {
					// Also halves the ticket fill time and calls FreeBuyTicket.
					TelvelinMarketController.halfTicketTime = true;
					TicketSystem_Controller.instance.MakeHalfFillTicketTime ();
					TicketSystem_Controller.instance.FreeBuyTicket ();
					TelvelinMarketUI.instance.UnActiveExpressMail ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "kingCasset") {
					TelvelinMarketController.kingCasset = true;
					TelvelinMarketUI.instance.UnActiveKingCasset ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "pinkPantherPassenger") {
					TelvelinMarketController.pinkPantherPassenger = true;
					TelvelinMarketUI.instance.UnActivePinkPantherPa ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "spiderManPassenger") {
					TelvelinMarketController.spiderManPassenger = true;
					TelvelinMarketUI.instance.UnActiveSpidermanPa ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "undertakerPassenger") {
					TelvelinMarketController.undertakerPassenger = true;
					TelvelinMarketUI.instance.UnActiveUndertakerPa ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "batmanPassenger") {
					TelvelinMarketController.batmanPassenger = true;
					TelvelinMarketUI.instance.UnActiveBatmanPa ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "sonicPassenger") {
					TelvelinMarketController.sonicPassenger = true;
					TelvelinMarketUI.instance.UnActiveSonicPa ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "raphaelPassenger") {
					TelvelinMarketController.raphaelPassenger = true;
					TelvelinMarketUI.instance.UnActiveRaphaelPa ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "marioPassenger") {
					TelvelinMarketController.marioPassenger = true;
					TelvelinMarketUI.instance.UnActiveMarioPa ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "noMoreDollPassenger") {
					TelvelinMarketController.noMoreDollPassenger = true;
					TelvelinMarketUI.instance.UnActiveNMDPa ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

				else if (pvi.ItemId == "donate") {
					// donate has no matching case in the TelvelinStuff switch of
					// GiftCodeController, so it can only come from a purchase.
					TelvelinMarketController.donate = true;
					TelvelinMarketUI.instance.UnActiveDonate ();
					SaveLoad_Controller.instance.SaveTelvelinMarketStuff ();
				}

			// Runs for every accepted purchase, including cars, market items and item ids that
			// match no branch, even when no money changed.
			SaveLoad_Controller.instance.SaveMoney ();
			MenuCanvasController.instance.RefreshTotalMoney ();

			// The success message appears only when the game is not on the menu page, the UI
			// tutorial is not running and no game has started.
			if (GameController.gameState != GameState.inMenuPage && !UITutorialCtrl.startUITutorial && !GameController.GameStarted) {
				DialogBoxController.instance.ShowSuccesfulShopingMessage ();
			}

			// The flag check makes any accepted purchase turn banner ads off and save that choice
			// once.
			if (AdadPlugin.showBannerAds) {
				AdadPlugin.showBannerAds = false;
				AdadPlugin.instance.DisableBannerAds ();
				SaveLoad_Controller.instance.SaveDisableBannerAds ();
			}

			}else{
				// Rejected purchases show the failure message only outside the menu page and the
				// tutorial; unlike the success path, GameStarted is not checked.
				if(GameController.gameState != GameState.inMenuPage && !UITutorialCtrl.startUITutorial)
					DialogBoxController.instance.ShowUnsuccessfulShopingMessage ();
			}

		}

        /// <summary>
        /// Adds the pack's coin count and reports a transaction in IRR with the fetched price; a
        /// shopProdType matching no coin case does nothing.
        /// </summary>
        void finalizeShoping()
        {
            switch (shopProdType)
            {
                case ShopProduct.Small_Coin:
                    PlayerProperty_Controller.instance.AddMoney(SoomlaBuyItems.CountOfSmalPackCoins);
					UnityEngine.Analytics.Analytics.Transaction ("smallCoinPack", (decimal)CoinPacksCostFetcher.smallCoinPackPrice, "IRR");
                    break;
                case ShopProduct.Medium_Coin:
                    PlayerProperty_Controller.instance.AddMoney(SoomlaBuyItems.CountOfMediumPackCoins);
					UnityEngine.Analytics.Analytics.Transaction ("mediumCoinPack", (decimal)CoinPacksCostFetcher.mediumCoinPackPrice, "IRR");
                    break;
                case ShopProduct.Large_Coin:
                    PlayerProperty_Controller.instance.AddMoney(SoomlaBuyItems.CountOfLargePackCoins);
					UnityEngine.Analytics.Analytics.Transaction ("largeCoinPack", (decimal)CoinPacksCostFetcher.largeCoinPackPrice, "IRR");
                    break;
                case ShopProduct.VeryLarge_Coin:
                    PlayerProperty_Controller.instance.AddMoney(SoomlaBuyItems.CountOfVeryLargePackCoins);
					UnityEngine.Analytics.Analytics.Transaction ("veryLargeCoinPack", (decimal)CoinPacksCostFetcher.veryLargeCoinPackPrice, "IRR");
                    break;
                case ShopProduct.VeryVeryLarge_Coin:
                    PlayerProperty_Controller.instance.AddMoney(SoomlaBuyItems.CountOfVeryVeryLargePackCoins);
					UnityEngine.Analytics.Analytics.Transaction ("veryVeryLargeCoinPack", (decimal)CoinPacksCostFetcher.veryVeryLargeCoinPackPrice, "IRR");
                    break;
                case ShopProduct.Custom_Coin:
                    PlayerProperty_Controller.instance.AddMoney(SoomlaBuyItems.CountOfCustomePackCoins);
					// The custom pack reports its fetched price multiplied by 10, unlike the other
					// packs, which report the price as fetched.
					UnityEngine.Analytics.Analytics.Transaction ("customCoinPack", (decimal)(CustomPackageDataFetcher.customCoinPackPrice * 10), "IRR");
                    break;
            }
        }

        /// <summary>
        /// All three car cases call the same FinilizeHardCarShoping and differ only in the car name
        /// sent with the CarShoping analytics event.
        /// </summary>
        void finalizeCarShoping()
        {
            switch (shopProdType)
            {
                case ShopProduct.Lamburgini_Car:
                    CarShopUiController.instance.FinilizeHardCarShoping();
					UnityEngine.Analytics.Analytics.CustomEvent ("CarShoping", new Dictionary<string,object>() { { "CarName", CarModel.Lamburgini_countach.ToString() } });
                    break;
                case ShopProduct.Pegou206_Car:
                    CarShopUiController.instance.FinilizeHardCarShoping();
					UnityEngine.Analytics.Analytics.CustomEvent ("CarShoping", new Dictionary<string,object>() { { "CarName", CarModel.Pegou206_sport.ToString() } });
                    break;
                case ShopProduct.Nissan_Car:
					CarShopUiController.instance.FinilizeHardCarShoping();
					UnityEngine.Analytics.Analytics.CustomEvent ("CarShoping", new Dictionary<string,object>() { { "CarName", CarModel.Nissan_gold.ToString() } });
                    break;
            }
        }

		/// <summary>
		/// Only a successful restore triggers RestoringPurchases; a false result is ignored.
		/// </summary>
		private void onRestoreTransactionsFinished(bool b) {
			if(b){
				SoomlaInitialiaze.inst.RestoringPurchases ();
			}
		}

	}
}
