/*
 * Takes one ItemPrices object and copies its five pack prices into static fields, which other code
 * reads without this instance. It then writes each price into the inspector-assigned Text fields,
 * with the converted priceFaText and a space in front, followed by each title and the off text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the coin shop's packs with the prices and titles that Init_online sends. The prices are
/// kept for the purchase reports (EventHandler).
/// </summary>
public class CoinPacksCostFetcher : MonoBehaviour {

	public static CoinPacksCostFetcher instance;

	/// <summary>
	/// Static, so these hold the values of the last FillCoinPacksPrices call and stay 0 until the
	/// first one.
	/// </summary>
	public static int smallCoinPackPrice;
	public static int mediumCoinPackPrice;
	public static int largeCoinPackPrice;
	public static int veryLargeCoinPackPrice;
	public static int veryVeryLargeCoinPackPrice;

	public string priceFaText;

	[Space(8)]
	public Text smallPackPriceText;
	public Text mediumPackPriceText;
	public Text largePackPriceText;
	public Text veryLargePackPriceText;
	public Text veryVeryLargePackPriceText;

	[Space(8)]
	public Text smallPackTitleText;
	public Text mediumPackTitleText;
	public Text largePackTitleText;
	public Text veryLargePackTitleText;
	public Text veryVeryLargePackTitleText;

	[Space(8)]
	public Text offText;

	void Awake(){
		instance = this;
	}

	/// <summary>
	/// Every Text field must be assigned; the first missing one throws, and the fields after it
	/// keep their old text. Example: small_pack_price 5000 gives the converted priceFaText, a
	/// space, then "5000".
	/// </summary>
	public void FillCoinPacksPrices(ItemPrices prices){
		smallCoinPackPrice = prices.small_pack_price;
		mediumCoinPackPrice = prices.medium_pack_price;
		largeCoinPackPrice = prices.large_pack_price;
		veryLargeCoinPackPrice = prices.xlarge_pack_price;
		veryVeryLargeCoinPackPrice = prices.xxlarge_pack_price;

		smallPackPriceText.text = Fa.faConvert (priceFaText) + " " + smallCoinPackPrice.ToString ();
		mediumPackPriceText.text = Fa.faConvert (priceFaText) + " " + mediumCoinPackPrice.ToString ();
		largePackPriceText.text = Fa.faConvert (priceFaText) + " " + largeCoinPackPrice.ToString ();
		veryLargePackPriceText.text = Fa.faConvert (priceFaText) + " " + veryLargeCoinPackPrice.ToString ();
		veryVeryLargePackPriceText.text = Fa.faConvert (priceFaText) + " " + veryVeryLargeCoinPackPrice.ToString ();

		// The titles and the off text come from the server as they are and only pass through
		// Fa.faConvert before they are shown.
		smallPackTitleText.text = Fa.faConvert (prices.small_pack_title);
		mediumPackTitleText.text = Fa.faConvert (prices.medium_pack_title);
		largePackTitleText.text = Fa.faConvert (prices.large_pack_title);
		veryLargePackTitleText.text = Fa.faConvert (prices.xlarge_pack_title);
		veryVeryLargePackTitleText.text = Fa.faConvert (prices.xxlarge_pack_title);

		offText.text = Fa.faConvert (prices.off_text);
	}
}
