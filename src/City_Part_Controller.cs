/*
 * Restores one city section by messaging its coins, cars and passengers, and turns slow motion on
 * and off for its cars. The receiving methods live on those objects and are called by name through
 * SendMessage.
 */
using UnityEngine;

public class City_Part_Controller : MonoBehaviour {

	public Transform[] myCoins;
	public Transform[] myCars;
	public Transform[] myPassengers;
	private int i;

	public void ResetCityPart(){
		
		for(i = myCoins.Length - 1; i >= 0; i--){
			// Reactivated before messaging, since Unity does not send messages to inactive
			// objects.
			myCoins[i].gameObject.SetActive(true);
			myCoins[i].transform.SendMessage("ResetMe", SendMessageOptions.DontRequireReceiver);
		}
		for(i = myCars.Length - 1; i >= 0; i--){
			myCars[i].transform.SendMessage("ResetCar", SendMessageOptions.DontRequireReceiver);
		}
		for(i = myPassengers.Length - 1; i >= 0; i--){
			// Sent without DontRequireReceiver, so Unity logs an error for a passenger with no
			// ReleaseMyPassenger method.
			myPassengers[i].transform.SendMessage("ReleaseMyPassenger");
		}
		transform.SendMessage("ResetCloudPart", SendMessageOptions.DontRequireReceiver);

	}

	public void InitPassengers(){
		for(i = myPassengers.Length - 1; i >= 0; i--){
			myPassengers[i].SendMessage("RevertPassenger");
		}
	}



	public void SetSlowMotionToMyCars(){
		// Delayed by 0.1 s while the unset call acts at once, so an unset made within that delay
		// is followed by the slow motion.
		Invoke("iSetSlowMotionToMyCars", 0.1f);
	}

	void iSetSlowMotionToMyCars(){
		for(i = myCars.Length - 1; i >= 0; i--){
			myCars[i].transform.SendMessage("SlowMotionMyCars",SendMessageOptions.DontRequireReceiver);
		}
	}

	public void UnSetSlowMotionToMyCars(){
		for(i = myCars.Length - 1; i >= 0; i--){
			myCars[i].transform.SendMessage("UnSlowMotionMyCars",SendMessageOptions.DontRequireReceiver);
		}
	}
}
