/*
 * Holds the market purchase state as static flags, one per item, all false by default and shared
 * by every script without needing an instance. TelvelinMarketOnEnable reads them to grey out owned
 * items, and IsAnySpecialPassengerBought combines the passenger flags into one answer.
 */
using UnityEngine;
using UnityEngine.UI;

public class TelvelinMarketController : MonoBehaviour {

	public static bool  parentPrays = false;
	public static bool  rentPlusOne = false;
	public static bool  rentPlusTwo = false;
	public static bool  providence = false;
	public static bool  coinMagnetPlus = false;
	public static bool  nitroPlus = false;
	public static bool  slowMoPlus = false;
	public static bool  superPowerPlus = false;
	public static bool  halfCoinItemWatchAds = false;
	public static bool  halfTicketTime = false;
	public static bool  kingCasset = false;
	public static bool  pinkPantherPassenger = false;
	public static bool  spiderManPassenger = false;
	public static bool  undertakerPassenger = false;
	public static bool  batmanPassenger = false;
	public static bool  sonicPassenger = false;
	public static bool  marioPassenger = false;
	public static bool  raphaelPassenger = false;
	public static bool  noMoreDollPassenger = false;
	public static bool  charliePassenger = false;
	public static bool  donate = false;

	/// <summary>
	/// Returns true when at least one of the eight passenger flags in the condition is set, and
	/// false when all of them are false.
	/// </summary>
	public static bool IsAnySpecialPassengerBought()
	{
		if( pinkPantherPassenger || spiderManPassenger || undertakerPassenger || batmanPassenger || sonicPassenger || marioPassenger || raphaelPassenger || noMoreDollPassenger )
		{
			return true;
		}

		return false;
	}
}
