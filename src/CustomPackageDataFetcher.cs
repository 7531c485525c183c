/*
 * Drives the custom coin package offer. Start shows placeholder texts and disables the buy button.
 * FillCustomPackPrice takes the server's price data, reveals the image, replaces the static price,
 * writes converted labels, and passes the coin count and expiry date to other components. Awake
 * stores the most recently awoken instance in the static field.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomPackageDataFetcher : MonoBehaviour {

	public static CustomPackageDataFetcher instance;

	public string coinFaText;
	public string priceFaText;

	public static int customCoinPackPrice = 50000;			//The price of a custom coin package.

	[Space(8)]
	public Button buyCustomPackButton;
	[Space(8)]
	public Image customPackImage;
	[Space(8)]
	public Text optionalText;
	public Text coinAmountText;
	public Text customPackPriceText;



	void Awake(){
		instance = this;
	}

	private void Start(){
		buyCustomPackButton.interactable = false;

		optionalText.text = "...";
		coinAmountText.text = "? ? ?";
	}

	public void FillCustomPackPrice(ItemPrices prices){
		// Only a positive coin amount shows the offer. With zero or less, the placeholders from
		// Start and the static default price of 50000 are left unchanged.
		if (prices.custumpack_coin_amount > 0) {
			customPackImage.color = new Color (1, 1, 1, 1);

			customCoinPackPrice = prices.custompack_pack_price;

			optionalText.text = Fa.faConvert (prices.custumpack_optional_text);
			customPackPriceText.text = Fa.faConvert (priceFaText) + " " + customCoinPackPrice.ToString ();
			coinAmountText.text = Fa.faConvert (coinFaText) + " " + prices.custumpack_coin_amount.ToString ();

			SoomlaBuyItems.CountOfCustomePackCoins = prices.custumpack_coin_amount;

			CountDownTimer.instance.SetCustomCoinPackageTimer (true, prices.custumpack_expire_date);
		}
	}
}
