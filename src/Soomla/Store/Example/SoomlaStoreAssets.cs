/*
 * Declares the game's whole store catalogue for the Soomla store library: one coin currency, six
 * coin packs bought with real money, and twenty-three lifetime goods, with no categories. Each
 * asset is a public static field built once by its initializer. The IStoreAssets methods at the
 * top hand those same instances out in fresh arrays. Every good and pack is tied to two
 * identifiers: a lower-camel item id, used inside the store, and a separate market product id,
 * kept as a string constant and passed to PurchaseWithMarket.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;
using Soomla.Store.Example;

namespace Soomla.Store.Example
{
/// <summary>
/// The four list methods below return new arrays on each call, but the elements are the shared
/// static objects, so a change to a field's object is seen by every caller.
/// </summary>
public class SoomlaStoreAssets : IStoreAssets {

	/// <summary>
	/// A plain constant that has no link to the lists below, so changing an asset does not change
	/// it by itself.
	/// </summary>
	public int GetVersion() {
		return 14;
	}

	/// <summary>
	/// Holds only the coin currency, so every pack below must name its item id.
	/// </summary>
	public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[]{COIN_CURRENCY};
	}

	/// <summary>
	/// The order here is the order callers receive. It is not the declaration order: Nissan_GOOD
	/// comes before Pegou206_GOOD here. A good declared below but left out of this array is not
	/// returned by GetGoods.
	/// </summary>
	public VirtualGood[] GetGoods() {
		return new VirtualGood[]{Lamburgini_GOOD, Nissan_GOOD, Pegou206_GOOD, ParentPrays_GOOD, RentPlusOne_GOOD, RentPlusTwo_GOOD, Providence_GOOD, CoinMagnetPlus_GOOD,
            NitroPlus_GOOD, SlowMoPlus_GOOD, SuperPowerPlus_GOOD, HalfCoinWatchAds_GOOD, HalfTicketTime_GOOD, KingCasset_GOOD, PinkPantherPassenger_GOOD, SpiderManPassenger_GOOD, 
            UndertakerPassenger_GOOD, BatmanPassenger_GOOD, SonicPassenger_GOOD, MarioPassenger_GOOD, RaphaelPassenger_GOOD, NoMoreDollPassenger_GOOD, Donate_GOOD};
	}

	/// <summary>
	/// All six packs are returned, including CustomCoinPack.
	/// </summary>
	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[]{SmallCoinPack, MediumCoinPack, LargeCoinPack, VeryLargCoinPack,
			VeryVeryLargeCoinPack, CustomCoinPack};
	}

	/// <summary>
	/// Returns an empty array rather than null, so callers can iterate it without a null check.
	/// </summary>
	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[]{};
	}

	/// <summary>
	/// The item id here is a literal, not COIN_CURRENCY_ITEM_ID. Both strings must stay identical,
	/// or the packs would point at a currency id that GetCurrencies does not return. The
	/// description is left empty.
	/// </summary>
	public static VirtualCurrency COIN_CURRENCY = new VirtualCurrency(
		"Coin",
		string.Empty,
		"currency_coin"
	);

	/// <summary>
	/// Each coin pack refers to the currency by this string, not by the COIN_CURRENCY object.
	/// </summary>
	public const string COIN_CURRENCY_ITEM_ID = "currency_coin";


	/// <summary>
	/// PurchaseWithMarket takes the market product id and a price. Here 500 coins cost 1000.0,
	/// which is 2.0 per coin. MediumCoinPack keeps the same rate: 1000 coins for 2000.0.
	/// </summary>
	public static VirtualCurrencyPack SmallCoinPack = new VirtualCurrencyPack(
		"500 Coins",                              // name
		"A pack of 500 coins", 					  // description
		"small_coinPack", 				          // item id
		500,                                      // number of currencies
		COIN_CURRENCY_ITEM_ID,                    // the currency associated with this pack
		new PurchaseWithMarket (Small_CoinPack, 1000.0)
	);

	public static VirtualCurrencyPack MediumCoinPack = new VirtualCurrencyPack(
		"1000 Coins",                             // name
		"A pack of 1000 coins",                   // description
		"medium_coinPack",                        // item id
		1000,                                      // number of currencies
		COIN_CURRENCY_ITEM_ID,                    // the currency associated with this pack
		new PurchaseWithMarket (Medium_CoinPack, 2000.0)
	);
	/// <summary>
	/// The price per coin falls with pack size: 3500.0 / 2000 = 1.75 per coin, compared with 2.0
	/// for the small and medium packs.
	/// </summary>
	public static VirtualCurrencyPack LargeCoinPack = new VirtualCurrencyPack(
		"2000 Coins",                             // name
		"A pack of 2000 coins",                   // description
		"large_coinPack",                        // item id
		2000,                                      // number of currencies
		COIN_CURRENCY_ITEM_ID,                    // the currency associated with this pack
		new PurchaseWithMarket (Large_CoinPack, 3500.0)
	);
	/// <summary>
	/// 6000.0 / 4000 gives 1.5 per coin. VeryVeryLargeCoinPack has the same rate: 12000.0 / 8000 =
	/// 1.5.
	/// </summary>
	public static VirtualCurrencyPack VeryLargCoinPack = new VirtualCurrencyPack(
		"4000 Coins",                             // name
		"A pack of 4000 coins",                   // description
		"veryLarge_coinPack",                        // item id
		4000,                                      // number of currencies
		COIN_CURRENCY_ITEM_ID,                    // the currency associated with this pack
		new PurchaseWithMarket (VeryLarge_CoinPack, 6000.0)
	);
	public static VirtualCurrencyPack VeryVeryLargeCoinPack = new VirtualCurrencyPack(
		"8000 Coins",                             // name
		"A pack of 8000 coins",                   // description
		"veryVeryLarge_coinPack",                        // item id
		8000,                                      // number of currencies
		COIN_CURRENCY_ITEM_ID,                    // the currency associated with this pack
		new PurchaseWithMarket (VeryVeryLarge_CoinPack, 12000.0)
	);
		
	/// <summary>
	/// Grants 100000 coins for a market price of 1000.0 under the product id Custom_CoinPack. Its
	/// name and description carry no amount.
	/// </summary>
	public static VirtualCurrencyPack CustomCoinPack = new VirtualCurrencyPack(
		"Undefined coins",                              // name
		"a pack of coins", 						// description
		"custom_coinPack",                               // item id
		100000,                                      // number of currencies
		COIN_CURRENCY_ITEM_ID,                      // the currency associated with this pack
		new PurchaseWithMarket (Custom_CoinPack, 1000.0)
	);
	/// <summary>
	/// These market product ids are const, so the pack initializers above can use them before this
	/// point. Their case differs from the item ids, for example "Small_CoinPack" against
	/// "small_coinPack", so the two kinds of id are not interchangeable.
	/// </summary>
	public const string Small_CoinPack = "Small_CoinPack";
	public const string Medium_CoinPack = "Medium_CoinPack";
	public const string Large_CoinPack = "Large_CoinPack";
	public const string VeryLarge_CoinPack = "VeryLarge_CoinPack";
	public const string VeryVeryLarge_CoinPack = "VeryVeryLarge_CoinPack";
	public const string Custom_CoinPack = "Custom_CoinPack";

	/// <summary>
	/// Every good in this class is a LifetimeVG, a good owned once bought rather than used up. This
	/// is the only good priced at 8000.0; every other good costs 25000.0.
	/// </summary>
	public static VirtualGood Lamburgini_GOOD = new LifetimeVG(
		"Lamburgini Car",                                        // name
		"Unlock Lamburgini Car", 						// description
		"lamburgini_car",                                         // item id
		new PurchaseWithMarket (Lamburgini_Car, 8000.0)
	);
	/// <summary>
	/// Market product id for the good above. Each good is followed by its own constant until the
	/// passenger goods, whose ids are grouped further down.
	/// </summary>
	public const string Lamburgini_Car = "Lamburgini_Car";

	/// <summary>
	/// The name, the description and the item id each describe the car differently. Only the item
	/// id "pegou206_car" and the market id Pegou206_Car identify it to the store.
	/// </summary>
	public static VirtualGood Pegou206_GOOD = new LifetimeVG(
		"very good 206 car",                                        // name
		"Unlock Sultan Car Car", 						// description
		"pegou206_car",                                         // item id
		new PurchaseWithMarket (Pegou206_Car, 25000.0)
	);
	public const string Pegou206_Car = "Pegou206_Car";

	/// <summary>
	/// Declared after Pegou206_GOOD but listed before it in GetGoods.
	/// </summary>
	public static VirtualGood Nissan_GOOD = new LifetimeVG(
		"Golden Nissan Car",                          // name
		"Unlock Golden Nissan Car", 						// description
		"nissan_car",                                         // item id
		new PurchaseWithMarket (Nissan_Car, 25000.0)
	);
	public const string Nissan_Car = "Nissan_Car";

	/// <summary>
	/// From here on, every good passes string.Empty as its description. Any display of these goods
	/// gets nothing from that field.
	/// </summary>
	public static VirtualGood ParentPrays_GOOD = new LifetimeVG(
    "Parents Prays",                                // name
    string.Empty,                                 // description
    "parentPrays",	                                      // item id
    new PurchaseWithMarket (ParentPrays, 25000.0)
	);
	public const string ParentPrays = "ParentPrays";

	/// <summary>
	/// RentPlusOne_GOOD and RentPlusTwo_GOOD are separate lifetime goods with their own item and
	/// market ids. Owning one does not imply owning the other.
	/// </summary>
	public static VirtualGood RentPlusOne_GOOD = new LifetimeVG(
    "MoreRent1",                                    // name
    string.Empty,                                 // description
    "rentPlusOne",	                                      // item id
    new PurchaseWithMarket (RentPlusOne, 25000.0)
	);
	public const string RentPlusOne =  "RentPlusOne";

	public static VirtualGood RentPlusTwo_GOOD = new LifetimeVG(
    "MoreRent2",                                    // name
    string.Empty,                                 // description
    "rentPlusTwo",	                                      // item id
    new PurchaseWithMarket (RentPlusTwo, 25000.0)
	);
	public const string RentPlusTwo = "RentPlusTwo";

	/// <summary>
	/// The item id "providence" and the market id "Providence" differ only in case.
	/// </summary>
	public static VirtualGood Providence_GOOD= new LifetimeVG(
    "MashiateELahi",                                // name
    string.Empty,                                 // description
    "providence" ,                                        // item id
    new PurchaseWithMarket (Providence, 25000.0)
	);
	public const string Providence = "Providence";


	/// <summary>
	/// This good and the three after it share the same shape: an empty description, a lower-camel
	/// item id and a matching upper-camel market id at 25000.0.
	/// </summary>
	public static VirtualGood CoinMagnetPlus_GOOD = new LifetimeVG(
    "More CoinMagnet",                                // name
    string.Empty,                                 // description
    "coinMagnetPlus"     ,                                      // item id
    new PurchaseWithMarket (CoinMagnetPlus, 25000.0)
	);
	public const string CoinMagnetPlus = "CoinMagnetPlus" ;


	public static VirtualGood NitroPlus_GOOD = new LifetimeVG(
    "More Nitro",                                // name
    string.Empty,                                 // description
    "nitroPlus"     ,                                      // item id
    new PurchaseWithMarket (NitroPlus, 25000.0)
	);
	public const string NitroPlus = "NitroPlus";


	public static VirtualGood SlowMoPlus_GOOD = new LifetimeVG(
    "More SlowMow",                                    // name
    string.Empty,                                 // description
    "slowMoPlus"   ,                                  // item id
    new PurchaseWithMarket (SlowMoPlus, 25000.0)
	);
	public const string SlowMoPlus = "SlowMoPlus" ;


	public static VirtualGood SuperPowerPlus_GOOD = new LifetimeVG(
    "More SuperPower",                                   // name
    string.Empty,                                 // description
    "superPowerPlus"  ,                                      // item id
    new PurchaseWithMarket (SuperPowerPlus, 25000.0)
	);
	public const string SuperPowerPlus =  "SuperPowerPlus";

	/// <summary>
	/// The item id is "halfCoinWatchAds" and the market id is HalfCoinWatchAds. The same pairing is
	/// used by HalfTicketTime_GOOD below.
	/// </summary>
	public static VirtualGood HalfCoinWatchAds_GOOD = new LifetimeVG(
	    "half coin watch ads",                                   // name
	    string.Empty,                                 // description
	    "halfCoinWatchAds"  ,                                      // item id
	    new PurchaseWithMarket (HalfCoinWatchAds, 25000.0)
		);
	public const string HalfCoinWatchAds =  "HalfCoinWatchAds";

	public static VirtualGood HalfTicketTime_GOOD = new LifetimeVG(
	    "half ticket time",                                   // name
	    string.Empty,                                 // description
	    "halfTicketTime"  ,                                      // item id
	    new PurchaseWithMarket (HalfTicketTime, 25000.0)
		);
	public const string HalfTicketTime = "HalfTicketTime";

	/// <summary>
	/// The item id and the market id follow the field name, while the display name follows a
	/// different word.
	/// </summary>
	public static VirtualGood KingCasset_GOOD = new LifetimeVG(
    "all music",                                   // name
    string.Empty,                                 // description
    "kingCasset"     ,                                      // item id
    new PurchaseWithMarket (KingCasset, 25000.0)
	);
	public const string KingCasset =  "KingCasset";


	/// <summary>
	/// The eight passenger goods take their market ids from constants declared after them. This
	/// works because those are const values, not static fields that would still be null during
	/// initialization.
	/// </summary>
	public static VirtualGood PinkPantherPassenger_GOOD = new LifetimeVG(
    "unlock pink panther",                                   // name
    string.Empty,                                 // description
    "pinkPantherPassenger"     ,                                      // item id
    new PurchaseWithMarket (PinkPantherPassenger, 25000.0)
	);

	public static VirtualGood UndertakerPassenger_GOOD = new LifetimeVG(
    "unlock undertaker",                                   // name
    string.Empty,                                 // description
    "undertakerPassenger"     ,                                      // item id
    new PurchaseWithMarket (UndertakerPassenger, 25000.0)
	);

	public static VirtualGood BatmanPassenger_GOOD = new LifetimeVG(
    "unlock batman",                                   // name
    string.Empty,                                 // description
    "batmanPassenger"     ,                                      // item id
    new PurchaseWithMarket (BatmanPassenger, 25000.0)
	);

	public static VirtualGood SonicPassenger_GOOD = new LifetimeVG(
    "unlock sonic",                                   // name
    string.Empty,                                 // description
    "sonicPassenger"     ,                                      // item id
    new PurchaseWithMarket (SonicPassenger, 25000.0)
	);

	public static VirtualGood MarioPassenger_GOOD = new LifetimeVG(
    "unlock mario",                                   // name
    string.Empty,                                 // description
    "marioPassenger"     ,                                      // item id
    new PurchaseWithMarket (MarioPassenger, 25000.0)
	);

	public static VirtualGood SpiderManPassenger_GOOD = new LifetimeVG(
    "unlock spider man",                                   // name
    string.Empty,                                 // description
    "spiderManPassenger"     ,                                      // item id
    new PurchaseWithMarket (SpiderManPassenger, 25000.0)
	);

	public static VirtualGood RaphaelPassenger_GOOD = new LifetimeVG(
    "unlock raphael",                                   // name
    string.Empty,                                 // description
    "raphaelPassenger"     ,                                      // item id
    new PurchaseWithMarket (RaphaelPassenger, 25000.0)
	);

	public static VirtualGood NoMoreDollPassenger_GOOD = new LifetimeVG(
    "unlock NMD",                                   // name
    string.Empty,                                 // description
    "noMoreDollPassenger"     ,                                      // item id
    new PurchaseWithMarket (NoMoreDollPassenger, 25000.0)
	);

	/// <summary>
	/// Market product ids for the passenger goods above, in a different order from their
	/// declarations. Each value matches its constant's name.
	/// </summary>
	public const string PinkPantherPassenger = "PinkPantherPassenger";
	public const string SpiderManPassenger = "SpiderManPassenger";
	public const string UndertakerPassenger = "UndertakerPassenger";
	public const string BatmanPassenger = "BatmanPassenger";
	public const string SonicPassenger = "SonicPassenger";
	public const string MarioPassenger = "MarioPassenger";
	public const string RaphaelPassenger = "RaphaelPassenger";
	public const string NoMoreDollPassenger = "NoMoreDollPassenger";
	/// <summary>
	/// Donate is declared before Donate_GOOD, but the order does not matter for a const.
	/// </summary>
	public const string Donate = "Donate";
	/// <summary>
	/// Last in GetGoods. Like the other goods it is a single lifetime purchase at 25000.0, so in
	/// the library's terms it is owned once rather than bought repeatedly.
	/// </summary>
	public static VirtualGood  Donate_GOOD = new LifetimeVG(
		"donate us",                                   // name
		string.Empty,                                 // description
		"donate"     ,                                      // item id
		new PurchaseWithMarket (Donate, 25000.0)
	);

}
}
