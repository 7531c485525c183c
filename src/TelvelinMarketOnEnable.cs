/*
 * Greys out owned items the first time the market object is enabled. For each purchase flag in
 * TelvelinMarketController that is true, it calls the matching TelvelinMarketUI method through its
 * static instance. Each flag is tested on its own, so any number of items can be disabled in one
 * pass, or none when all flags are false.
 */
using UnityEngine;
using UnityEngine.UI;

public class TelvelinMarketOnEnable : MonoBehaviour {

	/// <summary>
	/// Belongs to this component instance and starts false, so the checks below run only on its
	/// first OnEnable.
	/// </summary>
	private bool  firstEnable = false;

	private void OnEnable()
	{
		// Later enables skip the whole block, so a flag that turns true after the first enable
		// does not grey out its item here; a fresh instance of this component would run the checks
		// again.
		if( firstEnable == false )
		{
			firstEnable = true;

			// Flag and UI method names differ for several items: rentPlusOne goes to Boopalor,
			// rentPlusTwo to Conditionar, nitroPlus to Fastfurious, coinMagnetPlus to
			// AttractiveGod, superPowerPlus to FuelCart, slowMoPlus to BernardWatch,
			// halfCoinItemWatchAds to AdsLover and halfTicketTime to ExpressMail. Keep these
			// pairings when adding items. TelvelinMarketUI.instance must be set by its Awake
			// before this OnEnable runs.
			if( TelvelinMarketController.parentPrays )
			{
				TelvelinMarketUI.instance.UnActiveParentsPray();
			}

			if( TelvelinMarketController.rentPlusOne )
			{
				TelvelinMarketUI.instance.UnActiveBoopalor();
			}

			if( TelvelinMarketController.rentPlusTwo )
			{
				TelvelinMarketUI.instance.UnActiveConditionar();
			}

			if( TelvelinMarketController.providence )
			{
				TelvelinMarketUI.instance.UnActiveProvidence();
			}

			if( TelvelinMarketController.nitroPlus )
			{
				TelvelinMarketUI.instance.UnActiveFastfurious();
			}

			if( TelvelinMarketController.coinMagnetPlus )
			{
				TelvelinMarketUI.instance.UnActiveAttractiveGod();
			}

			if( TelvelinMarketController.superPowerPlus )
			{
				TelvelinMarketUI.instance.UnActiveFuelCart();
			}

			if( TelvelinMarketController.slowMoPlus )
			{
				TelvelinMarketUI.instance.UnActiveBernardWatch();
			}

			if( TelvelinMarketController.halfCoinItemWatchAds )
			{
				TelvelinMarketUI.instance.UnActiveAdsLover();
			}

			if( TelvelinMarketController.halfTicketTime )
			{
				TelvelinMarketUI.instance.UnActiveExpressMail();
			}

			if( TelvelinMarketController.kingCasset )
			{
				TelvelinMarketUI.instance.UnActiveKingCasset();
			}

			if( TelvelinMarketController.donate )
			{
				TelvelinMarketUI.instance.UnActiveDonate();
			}

			// The order of these checks does not matter, because each call touches only its own
			// item's image, text and button.
			if( TelvelinMarketController.pinkPantherPassenger )
			{
				TelvelinMarketUI.instance.UnActivePinkPantherPa();
			}

			if( TelvelinMarketController.undertakerPassenger )
			{
				TelvelinMarketUI.instance.UnActiveUndertakerPa();
			}

			if( TelvelinMarketController.spiderManPassenger )
			{
				TelvelinMarketUI.instance.UnActiveSpidermanPa();
			}

			if( TelvelinMarketController.raphaelPassenger )
			{
				TelvelinMarketUI.instance.UnActiveRaphaelPa();
			}

			if( TelvelinMarketController.noMoreDollPassenger )
			{
				TelvelinMarketUI.instance.UnActiveNMDPa();
			}

			if( TelvelinMarketController.sonicPassenger )
			{
				TelvelinMarketUI.instance.UnActiveSonicPa();
			}

			if( TelvelinMarketController.marioPassenger )
			{
				TelvelinMarketUI.instance.UnActiveMarioPa();
			}

			if( TelvelinMarketController.batmanPassenger )
			{
				TelvelinMarketUI.instance.UnActiveBatmanPa();
			}
		}
		
	}
}
