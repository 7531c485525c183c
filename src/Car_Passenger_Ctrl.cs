/*
 * Tracks the current passenger ride in static fields shared with other scripts and pays out when
 * it ends. PickUpPassenger stores the distance and rent, raising the rent by market bonuses.
 * ManageDistanceProgress counts distance steps into a radial fill. DropPassenger clears the ride
 * and, unless canceled, shows money and experience texts and plays sounds. DropPassengerEverywhere
 * only raises a flag, and FixedUpdate completes that drop later with a smaller reward and a
 * different voice line.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Car_Passenger_Ctrl : MonoBehaviour {

	public static Car_Passenger_Ctrl instance = null;

	[Space(7)]
	public Image radialProgress;
	public Image PassengerPathInfoPanel;

	[HideInInspector]
	public PassengerName myPassengerName;

	public static bool havePassenger;
	public static bool destinationFound;

	public static int passengerDestinationLenght;
	public static int passengerRent;
	public static int passengerCounter;
	public static int distancePassedLenght;

	/// <summary>
	/// Base rent without bonuses; each bonus step and the extra coin are computed from it, not from
	/// the raised passengerRent.
	/// </summary>
	private int _passengerRent;

	private bool dropEveryWhere;

	/// <summary>
	/// Share of the base rent paid as extra coin on a normal drop.
	/// </summary>
	private float extraCoinPercent = 0.2f;

	void Awake(){
	
		instance = this;
	
	}

	void FixedUpdate () {
	
		// A forced drop waits until Car_Controller.carState is Stay, then it is paid once and the
		// flag is cleared.
		if (dropEveryWhere && Car_Controller.carState == CarState.Stay){
		
			MissionDataBase.AddToCountOfOverDropedPassenger(Car_Controller.instance.carClass);
		
			havePassenger = false;

			PassengerProfilePicActivation(false);

			distancePassedLenght = 0;
			GameController.instance.passegerAreaCounter = 0;

			destinationFound = false;

			Vector3 newPos = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y + 2.0f, 100.0f);
			// Texts are placed relative to the camera at z 100; the rent text is given the amount
			// together with PlayerProperty_Controller.instance.AddMoney.
			MoneyText_Controller.instance.OpenNormalMoneyText(newPos, "+" + passengerRent.ToString(), passengerRent, PlayerProperty_Controller.instance.AddMoney);

			// The forced drop pays rent and experience but no extra coin, and uses the bad-drop
			// voice line.
			int tempExp = 15;
			newPos = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y - 2.5f, 100.0f);
			ExprienceText_Controller.instance.ShowExprienceText(newPos, tempExp, 3.0f);
			ExprienceController.instance.InstantlyIncreaseExpr(tempExp);

			MenuCanvasController.instance.RefreshPlayerRank();

			passengerCounter++;

			dropEveryWhere = false;

		
			PassengerSound_DropPickUp.instance.PlayDropPassengerSound();

			// Only three drivers have voice lines; any other selected driver gets none.
			if (PlayerProperty_Controller.selectedDriver == DriverName.Hooshang)
				DriverPassengerSounds.instance.PlayBadDropPassengerSound(myPassengerName);
			
			else if (PlayerProperty_Controller.selectedDriver == DriverName.Calbenor)
				DriverPassengerSounds_calbenor.instance.PlayBadDropPassengerSound(myPassengerName);
			
			else if (PlayerProperty_Controller.selectedDriver == DriverName.Obleto)
				DriverPassengerSounds_obleto.instance.PlayBadDropPassengerSound(myPassengerName);
			
			PassengerDialogVoice_Player.instance.StopSound();
		
		}
	
	}

	public void SetPassengerProfilePic(Sprite profilePic){

		GameCanvas_Controller.instance.SetPassengerProfileSprite(profilePic);

	}
	public void PassengerProfilePicActivation(bool active){

		GameCanvas_Controller.instance.ShowPassengerProfileImage(active);
		// Recomputes the radial fill from the current counters without advancing them.
		ManageDistanceProgress(false);

	}

	public void PickUpPassenger(int destinationLenght, int rent, PassengerName pName){

		havePassenger = true;

		passengerDestinationLenght = destinationLenght;
		passengerRent = rent;
		_passengerRent = rent;

		// Each active flag adds 10% of the base rent, rounded: a rent of 47 with all three flags
		// becomes 47 + 5 + 5 + 5 = 62.
		if (TelvelinMarketController.parentPrays)
			passengerRent += (int)Mathf.Round(_passengerRent * 0.1f);
		
		if (TelvelinMarketController.rentPlusOne)
			passengerRent += (int)Mathf.Round(_passengerRent * 0.1f);
		
		if (TelvelinMarketController.rentPlusTwo)
			passengerRent += (int)Mathf.Round(_passengerRent * 0.1f);
		
		PassengerSound_DropPickUp.instance.PlayPickUpPassengerSound();

		myPassengerName = pName;
		if (PlayerProperty_Controller.selectedDriver == DriverName.Hooshang)
			DriverPassengerSounds.instance.PlayPickPassengerSound(myPassengerName);
		
		else if (PlayerProperty_Controller.selectedDriver == DriverName.Calbenor)
			DriverPassengerSounds_calbenor.instance.PlayPickPassengerSound(myPassengerName);
		
		else if (PlayerProperty_Controller.selectedDriver == DriverName.Obleto)
			DriverPassengerSounds_obleto.instance.PlayPickPassengerSound(myPassengerName);
		
		PassengerDialogVoice_Player.instance.StopSound();
	
	}
	public void DropPassenger(bool isCanceled = false){

		havePassenger = false;

		PassengerProfilePicActivation(false);
		distancePassedLenght = 0;
		GameController.instance.passegerAreaCounter = 0;

		destinationFound = false;

		// A canceled drop resets the ride but pays nothing and plays no sound.
		if (!isCanceled){
		
			Vector3 newPos = new Vector3(Camera.main.transform.position.x - 2.0f, Camera.main.transform.position.y + 2.0f, 100.0f);
			MoneyText_Controller.instance.OpenNormalMoneyText(newPos, "+" + passengerRent.ToString(), passengerRent, PlayerProperty_Controller.instance.AddMoney);
	
			// The cast truncates: a base rent of 47 gives 9.4, paid as 9.
			int extraCoin = (int)(_passengerRent * extraCoinPercent);
			newPos = new Vector3(Camera.main.transform.position.x + 2.0f, Camera.main.transform.position.y + 2.0f, 100.0f);
			MoneyText_Controller.instance.OpenExtraMoneyText(newPos, "+" + extraCoin.ToString(), extraCoin, PlayerProperty_Controller.instance.AddMoney);
	
			int tempExp = 15;
			newPos = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y - 2.5f, 100.0f);
			ExprienceText_Controller.instance.ShowExprienceText(newPos, tempExp, 3.0f);
			ExprienceController.instance.InstantlyIncreaseExpr(tempExp);
	
			MenuCanvasController.instance.RefreshPlayerRank();
	
			passengerCounter++;

			PassengerSound_DropPickUp.instance.PlayDropPassengerSound();

			if (PlayerProperty_Controller.selectedDriver == DriverName.Hooshang)
				DriverPassengerSounds.instance.PlayGoodDropPassengerSound(myPassengerName);
			
			else if (PlayerProperty_Controller.selectedDriver == DriverName.Calbenor)
				DriverPassengerSounds_calbenor.instance.PlayGoodDropPassengerSound(myPassengerName);
			
			else if (PlayerProperty_Controller.selectedDriver == DriverName.Obleto)
				DriverPassengerSounds_obleto.instance.PlayGoodDropPassengerSound(myPassengerName);
			
			PassengerDialogVoice_Player.instance.StopSound();
		
		}
	
	}

	public void DropPassengerEverywhere(){
	
		dropEveryWhere = true;
	
	}

	public void ManageDistanceProgress(bool increaseProgress){

		if (increaseProgress)
			distancePassedLenght++;
		
		if (passengerDestinationLenght > 0){

			// Fraction of the trip done, e.g. 3 of 10 steps gives 0.3. A zero or negative length
			// shows an empty ring instead of dividing by it.
			radialProgress.fillAmount = (float)distancePassedLenght / (float)passengerDestinationLenght;
		
		}else
			radialProgress.fillAmount = 0.0f;

	}
}
