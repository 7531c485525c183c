/*
 * Picks a passenger for one pickup spot from pools of pre-made GameObjects, places it at the spot,
 * and works out its trip length, fare and area color. A passenger object is free while it is
 * inactive. A pick either uses the forced class or makes a series of rolls: first a chance of the
 * car's own special character, then of a bought special character, then a class weighted by
 * difficulty, and finally a coin flip for man or woman. Start runs the first pick after a short
 * delay, and RevertPassenger releases the current passenger and repeats the same sequence. Each
 * run goes select, spawn, then length, color and fare, because each step reads fields the one
 * before wrote. A passenger the car class cannot serve gets its area hidden instead.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// An object in any pool counts as taken while it is active: selection skips active ones,
/// SpawnPassenger activates the pick, and RevertPassenger deactivates it again to give it back.
/// </summary>
public class Passenger_Spawner_V2 : MonoBehaviour
{


	/// <summary>
	/// Picture of the last passenger picked; each pool branch copies its matching sprite here at
	/// the moment it picks. A failed pick leaves the previous picture in place.
	/// </summary>
	[HideInInspector]
	public Sprite passengerProfilePic;

	/// <summary>
	/// Fare for the current trip, written by SetTravelCost as destinationLenght times the class
	/// rate. It is only rewritten when the passenger is accessable, so a hidden passenger leaves
	/// the last fare here.
	/// </summary>
	[HideInInspector]
	public int travelCost;


	/// <summary>
	/// Pickup area for this spot. SpawnPassenger reads its PassengerArea_Controller_v2 without a
	/// null check, so that component must be present; SetAreaColor and HidePassengerArea reach it
	/// by message.
	/// </summary>
	public Transform PassengerArea;

	/// <summary>
	/// Decides sprite layer and facing in SpawnPassenger: UpSide looks right, any other side looks
	/// left.
	/// </summary>
	[Space(7)]
	public PassengerSide mySide = PassengerSide.UpSide;

	//PASSENGERS (object) //HIERARCHY : CLASS - GENDER - OBJECT
	[Space(7)]
	public bool forceClass;
	/// <summary>
	/// When set, SetDestinationLenght is skipped and the inspector value of destinationLenght is
	/// used for color and fare. forceClass above, when set, sends each pick through
	/// SelectCertainPassenger with passengerClass as given instead of rolling.
	/// </summary>
	public bool forceDestination;
	/// <summary>
	/// Class of the current passenger. Under forceClass it is input; otherwise
	/// SelectRandomPassenger overwrites it on each try, with Special for character passengers. It
	/// picks the fare rate and is compared with the car class to set accessable.
	/// </summary>
	[Space(7)]
	
	public PassengerClass passengerClass;
	[Space(12)]
	public GameObject[] veryLowClassMan_passenger;
	public GameObject[] veryLowClassWoman_passenger;

	public GameObject[] lowClassMan_passenger;
	public GameObject[] lowClassWoman_passenger;

	public GameObject[] normalClassMan_passenger;
	public GameObject[] normalClassWoman_passenger;

	public GameObject[] highClassMan_passenger;
	public GameObject[] highClassWoman_passenger;

	public GameObject[] veryHighClassMan_passenger;
	public GameObject[] veryHighClassWoman_passenger;

	/// <summary>
	/// Character pools, one per special character. The car's own character is chosen by
	/// PlayerProperty_Controller.selectedCar, a bought one by the TelvelinMarketController flags;
	/// ragdoll pairs with the noMoreDoll flag and with CarModel.Benz_NMD, charllie with the charlie
	/// flag and CarModel.BMW_chaplin.
	/// </summary>
	[Space(7)]
	//SPACIAL PASSENGER (object)
	public GameObject[] batman_passenger;
	public GameObject[] raphael_passenger;
	public GameObject[] looty_passenger;
	public GameObject[] ragdoll_passenger;
	public GameObject[] sonic_passenger;
	public GameObject[] mario_passenger;
	public GameObject[] spiderman_passenger;
	public GameObject[] pinkPanther_passenger;
	public GameObject[] undertaker_passenger;
	public GameObject[] charllie_passenger;

	//PASSENGERS (profile pics) //HIERARCHY : CLASS - GENDER
	[Space(7)]
	public Sprite veryLowClassMan_profilePic;
	public Sprite veryLowClassWoman_profilePic;

	public Sprite lowClassMan_profilePic;
	public Sprite lowClassWoman_profilePic;

	public Sprite normalClassMan_profilePic;
	public Sprite normalClassWoman_profilePic;

	public Sprite highClassMan_profilePic;
	public Sprite highClassWoman_profilePic;

	public Sprite veryHighClassMan_profilePic;
	public Sprite veryHighClassWoman_profilePic;

	/// <summary>
	/// Each sprite is copied into passengerProfilePic when an object from the character pool of the
	/// same name is picked, just as the class sprites above are for the class pools.
	/// </summary>
	[Space(7)]
	//SPACIAL PASSENGER (profile pics)
	public Sprite batman_profilePic;
	public Sprite raphael_prifilePic;
	public Sprite looty_profilePic;
	public Sprite ragdoll_profilePic;
	public Sprite sonic_profilePic;
	public Sprite mario_profilePic;
	public Sprite spiderman_profilePic;
	public Sprite pinkpanther_profilePic;
	public Sprite undertaker_profilePic;
	public Sprite charllie_profilePic;


	/// <summary>
	/// Trip length of the current passenger, drawn by SetDestinationLenght from the difficulty
	/// range unless forceDestination is set; SetAreaColor and SetTravelCost both read it, so it
	/// must be set before them.
	/// </summary>
	[Space(7)]
	//DESTINATIONS (lenght)
	public int destinationLenght;

	//TRAVEL COST CONTROLLER
	[Space(7)]
	public int classOneCostRefrence = 10;
	/// <summary>
	/// With classOneCostRefrence above, these are the fare per unit of destinationLenght for
	/// classes One to Five; e.g. a class Three trip of length 5 costs 5 * 20 = 100.
	/// </summary>
	public int classTwoCostRefrence = 15;
	public int classThreeCostRefrence = 20;
	public int classFourCostRefrence = 25;
	public int classFiveCostRefrence = 30;
	/// <summary>
	/// The fare rate of a car's own or a bought character (passengerClass Special).
	/// </summary>
	public int specialClassCostRefrence = 25;

	//CHANCE CONTROLLER (class,destination,special were)
	[Space(7)]
	public float specialClassChance = 0.2f;

	/// <summary>
	/// Trip length ranges per difficulty; Beginner uses the easy pair. Random.Range on ints
	/// excludes the max, so easy gives 3 to 6. The easy min and very hard max also set the color
	/// bands in SetAreaColor, whatever the difficulty.
	/// </summary>
	[Space(7)]
	public int easy_minDestinationLenght = 3;
	public int easy_MaxDestinationLenght = 7;
	[Space(7)]
	public int normal_minDestinationLenght = 5;
	public int normal_maxDestinationLenght = 12;
	[Space(7)]
	public int hard_mineDestinationLenght = 10;
	public int hard_maxDestinationLenght = 17;
	[Space(7)]
	public int veryHard_minDestinationLenght = 15;
	public int veryHard_maxDestinationLenght = 22;

	/// <summary>
	/// Relative class weights per difficulty. The roll spans their sum, so they need not add up to
	/// 1; with the easy defaults (sum 1.0) class One takes half of all class rolls.
	/// specialClassChance above is the chance, on a special car, that a pick goes to the car's own
	/// character.
	/// </summary>
	[Space(7)]
	public float easy_classOneChance = 0.5f;
	public float easy_classTwoChance = 0.2f;
	public float easy_classThreeChance = 0.1f;
	public float easy_classFourChance = 0.1f;
	public float easy_classFiveChance= 0.1f;
	[Space(7)]
	public float normal_classOneChance = 0.5f;
	public float normal_classTwoChance = 0.2f;
	public float normal_classThreeChance = 0.1f;
	public float normal_classFourChance = 0.1f;
	public float normal_classFiveChance= 0.1f;
	[Space(7)]
	public float hard_classOneChance = 0.5f;
	public float hard_classTwoChance = 0.2f;
	public float hard_classThreeChance = 0.1f;
	public float hard_classFourChance = 0.1f;
	public float hard_classFiveChance= 0.1f;
	[Space(7)]
	public float veryHard_classOneChance = 0.5f;
	public float veryHard_classTwoChance = 0.2f;
	public float veryHard_classThreeChance = 0.1f;
	public float veryHard_classFourChance = 0.1f;
	public float veryHard_classFiveChance= 0.1f;

	//INSTALL VAR
	private bool accessable = true;
	/// <summary>
	/// Scratch roll shared by every draw in this class; each branch overwrites it before reading,
	/// so no roll carries over to the next.
	/// </summary>
	private float chance;
	/// <summary>
	/// Object chosen by the latest selection, or null when none was free; SpawnPassenger only acts
	/// on a non-null value.
	/// </summary>
	private GameObject selectedPassenger;
	/// <summary>
	/// Object currently placed at this spot, kept so RevertPassenger can deactivate and release it.
	/// </summary>
	private GameObject spawnedPassenger;
	/// <summary>
	/// Result of the latest SelectRandomPassenger call, which drives the retry loops.
	/// </summary>
	private bool isSelectedPassenger;



	/// <summary>
	/// Coroutine run by Unity at startup. The pick reads PlayerCarSpawner.instance.existPlayerCar,
	/// Car_Controller.instance and GameController.gameState, so these must be ready once the 0.25 s
	/// wait ends.
	/// </summary>
	IEnumerator Start(){
		yield return new WaitForSeconds(0.25f);
		// forceClass chooses between the weighted roll and the fixed class in passengerClass.
		if (!forceClass) {
			isSelectedPassenger = false;
			// Retries until a free passenger is found; a failed try waits a frame, so while every
			// eligible pool is fully active the spot stays empty and the game runs on.
			while(!isSelectedPassenger){
				isSelectedPassenger = SelectRandomPassenger();
				if(!isSelectedPassenger) yield return null;
			}
		} else {
			// Does not wait for a result; if no object is free it schedules a retry of
			// RevertPassenger, and SpawnPassenger below spawns nothing until then.
			SelectCertainPassenger();
		}

		// Selection must come first: SpawnPassenger reads selectedPassenger and copies accessable
		// to it.
		SpawnPassenger();
		
		// accessable is the value the selection just set; when a forced pick found nothing free,
		// it is the value left from the previous passenger.
		if(accessable){
			// Length comes before SetAreaColor and SetTravelCost because both read
			// destinationLenght.
			if(!forceDestination) {
				SetDestinationLenght();
			}
			SetAreaColor();
			SetTravelCost();
		} else {
			// A passenger the car class cannot serve gets no length, color or fare; its area is
			// hidden.
			HidePassengerArea();
		}
	}

	/// <summary>
	/// Releases the current passenger and runs the same sequence as Start, but at once and without
	/// waiting a frame between failed tries. It is public, and SelectCertainPassenger also calls it
	/// by name through Invoke.
	/// </summary>
	public void RevertPassenger(){
		// Null when the last pick spawned nothing, e.g. a forced class with no free object.
		if (spawnedPassenger != null) {
			// Deactivating returns the object to its pool, since selection treats inactive objects
			// as free; it is also unparented and moved to (500, 500, 0).
			spawnedPassenger.SetActive (false);
			spawnedPassenger.transform.parent = null;
			spawnedPassenger.transform.position = new Vector3(500,500,0);
		}

		if (!forceClass) {
			isSelectedPassenger = false;
			// Unlike Start, this loop does not yield, so all tries happen within this one call.
			while (!isSelectedPassenger) {
				isSelectedPassenger = SelectRandomPassenger ();
			}
		} else {
			SelectCertainPassenger ();
		}

		// Same order as in Start: spawn reads selectedPassenger and accessable, and length must be
		// set before color and fare.
		SpawnPassenger ();
		
		if (accessable) {
			if (!forceDestination) {
				SetDestinationLenght ();
			}
			SetAreaColor ();
			SetTravelCost ();
		} else {
			HidePassengerArea ();
		}
	}

	/// <summary>
	/// Picks a free object of the fixed passengerClass without rolling the class. A coin flip picks
	/// man or woman, and only that gender's pool is searched, so a full pool makes the pick fail
	/// even if the other gender has a free object.
	/// </summary>
	void SelectCertainPassenger(){
		selectedPassenger = null;
		// Only classes One to Five have a case; any other value, Special included, leaves
		// selectedPassenger null and leads to the retry below.
		switch (passengerClass) {
		case PassengerClass.One:
				// Random.Range on floats spans 0 to 2, so values below 1, about half the rolls,
				// pick the man pool.
				chance = Random.Range(0.0f,2.0f);
				if(chance<1.0f) {
				// Walks from the last index down and stops at the first inactive object, so the
				// highest free index is taken; e.g. with slots 3 and 1 free, slot 3 is chosen.
				for (int i = veryLowClassMan_passenger.Length - 1; i >= 0; i--) {
					if (!veryLowClassMan_passenger [i].activeSelf) {
						selectedPassenger = veryLowClassMan_passenger [i];
						passengerProfilePic = veryLowClassMan_profilePic;
						break;
					}
				}
				} else {
				for (int i = veryLowClassWoman_passenger.Length - 1; i >= 0; i--) {
					if (!veryLowClassWoman_passenger [i].activeSelf) {
						selectedPassenger = veryLowClassWoman_passenger [i];
						passengerProfilePic = veryLowClassWoman_profilePic;
						break;
					}
				}
				}
				break;
		case PassengerClass.Two:
				chance = Random.Range(0.0f,2.0f);
				if(chance<1.0f) {
					for (int i = lowClassMan_passenger.Length - 1; i >= 0; i--) {
						if (!lowClassMan_passenger [i].activeSelf) {
							selectedPassenger = lowClassMan_passenger [i];
							passengerProfilePic = lowClassMan_profilePic;
							break;
						}
					}
				} else {
					for (int i = lowClassWoman_passenger.Length - 1; i >= 0; i--) {
						if (!lowClassWoman_passenger [i].activeSelf) {
							selectedPassenger = lowClassWoman_passenger [i];
							passengerProfilePic = lowClassWoman_profilePic;
							break;
						}
					}
				}
				break;
		case PassengerClass.Three:
				chance = Random.Range(0.0f,2.0f);
				if(chance<1.0f) {
					for (int i = normalClassMan_passenger.Length - 1; i >= 0; i--) {
						if (!normalClassMan_passenger [i].activeSelf) {
							selectedPassenger = normalClassMan_passenger [i];
							passengerProfilePic = normalClassMan_profilePic;
							break;
						}
					}
				} else {
					for (int i = normalClassWoman_passenger.Length - 1; i >= 0; i--) {
						if (!normalClassWoman_passenger [i].activeSelf) {
							selectedPassenger = normalClassWoman_passenger [i];
							passengerProfilePic = normalClassWoman_profilePic;
							break;
						}
					}
				}
				break;
		case PassengerClass.Four:
				chance = Random.Range(0.0f,2.0f);
				if(chance<1.0f) {
					for (int i = highClassMan_passenger.Length - 1; i >= 0; i--) {
						if (!highClassMan_passenger [i].activeSelf) {
							selectedPassenger = highClassMan_passenger [i];
							passengerProfilePic = highClassMan_profilePic;
							break;
						}
					}
				} else {
					for (int i = highClassWoman_passenger.Length - 1; i >= 0; i--) {
						if (!highClassWoman_passenger [i].activeSelf) {
							selectedPassenger = highClassWoman_passenger [i];
							passengerProfilePic = highClassWoman_profilePic;
							break;
						}
					}
				}
				break;
		case PassengerClass.Five:
				chance = Random.Range(0.0f,2.0f);
				if(chance<1.0f) {
					for (int i = veryHighClassMan_passenger.Length - 1; i >= 0; i--) {
						if (!veryHighClassMan_passenger [i].activeSelf) {
							selectedPassenger = veryHighClassMan_passenger [i];
							passengerProfilePic = veryHighClassMan_profilePic;
							break;
						}
					}
				} else {
					for (int i = veryHighClassWoman_passenger.Length - 1; i >= 0; i--) {
						if (!veryHighClassWoman_passenger [i].activeSelf) {
							selectedPassenger = veryHighClassWoman_passenger [i];
							passengerProfilePic = veryHighClassWoman_profilePic;
							break;
						}
					}
				}
				break;
		}
		// On failure accessable keeps its old value, which Start and RevertPassenger still read
		// afterwards.
		if (selectedPassenger == null) {
			// Retries the whole spawn by name after 0.2 s until a passenger frees up.
			Invoke("RevertPassenger",0.2f);
		}else {
			// Accessable when the car class, cast to int, is at least the passenger class; e.g. if
			// the car class casts to 3, any passenger class casting to 3 or less is accessable.
			accessable = (int)Car_Controller.instance.carClass >= (int)passengerClass;
		}
	}

	/// <summary>
	/// Picks a free object from the character pool matching the selected car, setting only
	/// selectedPassenger and passengerProfilePic; it leaves accessable, passengerClass and the
	/// spawn alone.
	/// </summary>
	void SelectRandomSpecialPassenger(){
		selectedPassenger = null;
		// Car models without a case leave selectedPassenger null, which also schedules the retry
		// below.
		switch (PlayerProperty_Controller.selectedCar) {
		case CarModel.Zhian_spider:
			// These loops have no break, so every free object found overwrites the last; the one
			// kept is the lowest free index, e.g. with slots 3 and 1 free, slot 1.
			for (int i = spiderman_passenger.Length - 1; i >= 0; i--) {
				if (!spiderman_passenger [i].activeSelf) {
					selectedPassenger = spiderman_passenger [i];
						passengerProfilePic = spiderman_profilePic;
				}
			}
			break;
		case CarModel.Renault5_mario:
			for (int i = mario_passenger.Length - 1; i >= 0; i--) {
				if (!mario_passenger [i].activeSelf) {
					selectedPassenger = mario_passenger [i];
						passengerProfilePic = mario_profilePic;
				}
			}
			break;
		case CarModel.Peykan_javanan:
			for (int i = looty_passenger.Length - 1; i >= 0; i--) {
				if (!looty_passenger [i].activeSelf) {
					selectedPassenger = looty_passenger [i];
						passengerProfilePic = looty_profilePic;
				}
			}
			break;
		case CarModel.Pride_frank:
			for (int i = batman_passenger.Length - 1; i >= 0; i--) {
				if (!batman_passenger [i].activeSelf) {
					selectedPassenger = batman_passenger [i];
						passengerProfilePic = batman_profilePic;
				}
			}
			break;
		case CarModel.VolksWagen_turtles:
			for (int i = raphael_passenger.Length - 1; i >= 0; i--) {
				if (!raphael_passenger [i].activeSelf) {
					selectedPassenger = raphael_passenger [i];
						passengerProfilePic = raphael_prifilePic;
				}
			}
			break;
		case CarModel.Chevrolet_undertaker:
			for (int i = undertaker_passenger.Length - 1; i >= 0; i--) {
				if (!undertaker_passenger [i].activeSelf) {
					selectedPassenger = undertaker_passenger [i];
						passengerProfilePic = undertaker_profilePic;
				}
			}
			break;
		case CarModel.Patrol_sonic:
			for (int i = sonic_passenger.Length - 1; i >= 0; i--) {
				if (!sonic_passenger [i].activeSelf) {
					selectedPassenger = sonic_passenger [i];
						passengerProfilePic = sonic_profilePic;
				}
			}
			break;
		case CarModel.Pontiac_pinkPanther:
			for (int i = pinkPanther_passenger.Length - 1; i >= 0; i--) {
				if (!pinkPanther_passenger [i].activeSelf) {
					selectedPassenger = pinkPanther_passenger [i];
						passengerProfilePic = pinkpanther_profilePic;
				}
			}
			break;
		case CarModel.Benz_NMD:
			for (int i = ragdoll_passenger.Length - 1; i >= 0; i--) {
				if (!ragdoll_passenger [i].activeSelf) {
					selectedPassenger = ragdoll_passenger [i];
						passengerProfilePic = ragdoll_profilePic;
				}
			}
			break;
		case CarModel.BMW_chaplin:
			for (int i = charllie_passenger.Length - 1; i >= 0; i--) {
				if (!charllie_passenger [i].activeSelf) {
					selectedPassenger = charllie_passenger [i];
						passengerProfilePic = charllie_profilePic;
				}
			}
			break;
		}
		// Calls itself again by name after 0.2 s, repeating until an object frees up; the retry
		// only reselects and does not spawn.
		if (selectedPassenger == null) {
			Invoke("SelectRandomSpecialPassenger",0.2f);
		}

	}


	/// <summary>
	/// Makes one selection attempt and returns whether an object was found. It has three stages,
	/// each gated by its own roll: the car's own character, then a bought character, then a class
	/// by difficulty weights. On a false result the callers retry, and each try rolls afresh.
	/// </summary>
	bool SelectRandomPassenger(){

		// Cleared first so that a failed try reports false rather than the previous pick.
		selectedPassenger = null;
		// First roll, compared with specialClassChance; at the default 0.2, about a fifth of picks
		// on a special car go to the car's own character.
		chance = Random.Range(0.0f,1.0f);

		// The Car component is read on every call, so existPlayerCar must be set and must carry
		// one.
		if(PlayerCarSpawner.instance.existPlayerCar.transform.GetComponent<Car>().isSpecialCar && (chance <= specialClassChance)) {
			// The pool is chosen by car model with the same mapping as
			// SelectRandomSpecialPassenger, and these loops likewise keep the lowest free index.
			switch (PlayerProperty_Controller.selectedCar) {
			case CarModel.Zhian_spider:
				for (int i = spiderman_passenger.Length - 1; i >= 0; i--) {
					if (!spiderman_passenger [i].activeSelf) {
						selectedPassenger = spiderman_passenger [i];
						passengerProfilePic = spiderman_profilePic;
					}
				}
				break;
			case CarModel.Renault5_mario:
				for (int i = mario_passenger.Length - 1; i >= 0; i--) {
					if (!mario_passenger [i].activeSelf) {
						selectedPassenger = mario_passenger [i];
						passengerProfilePic = mario_profilePic;
					}
				}
				break;
			case CarModel.Peykan_javanan:
				for (int i = looty_passenger.Length - 1; i >= 0; i--) {
					if (!looty_passenger [i].activeSelf) {
						selectedPassenger = looty_passenger [i];
						passengerProfilePic = looty_profilePic;
					}
				}
				break;
			case CarModel.Pride_frank:
				for (int i = batman_passenger.Length - 1; i >= 0; i--) {
					if (!batman_passenger [i].activeSelf) {
						selectedPassenger = batman_passenger [i];
						passengerProfilePic = batman_profilePic;
					}
				}
				break;
			case CarModel.VolksWagen_turtles:
				for (int i = raphael_passenger.Length - 1; i >= 0; i--) {
					if (!raphael_passenger [i].activeSelf) {
						selectedPassenger = raphael_passenger [i];
						passengerProfilePic = raphael_prifilePic;
					}
				}
				break;
			case CarModel.Chevrolet_undertaker:
				for (int i = undertaker_passenger.Length - 1; i >= 0; i--) {
					if (!undertaker_passenger [i].activeSelf) {
						selectedPassenger = undertaker_passenger [i];
						passengerProfilePic = undertaker_profilePic;
					}
				}
				break;
			case CarModel.Patrol_sonic:
				for (int i = sonic_passenger.Length - 1; i >= 0; i--) {
					if (!sonic_passenger [i].activeSelf) {
						selectedPassenger = sonic_passenger [i];
						passengerProfilePic = sonic_profilePic;
					}
				}
				break;
			case CarModel.Pontiac_pinkPanther:
				for (int i = pinkPanther_passenger.Length - 1; i >= 0; i--) {
					if (!pinkPanther_passenger [i].activeSelf) {
						selectedPassenger = pinkPanther_passenger [i];
						passengerProfilePic = pinkpanther_profilePic;
					}
				}
				break;
			case CarModel.Benz_NMD:
				for (int i = ragdoll_passenger.Length - 1; i >= 0; i--) {
					if (!ragdoll_passenger [i].activeSelf) {
						selectedPassenger = ragdoll_passenger [i];
						passengerProfilePic = ragdoll_profilePic;
					}
				}
				break;
			case CarModel.BMW_chaplin:
				for (int i = charllie_passenger.Length - 1; i >= 0; i--) {
					if (!charllie_passenger [i].activeSelf) {
						selectedPassenger = charllie_passenger [i];
						passengerProfilePic = charllie_profilePic;
					}
				}
				break;
			}
			// A car's own character is always accessable, and its fare is the special rate.
			accessable = true;
			passengerClass = PassengerClass.Special;
		} else {
			// Fresh roll for the bought-character stage; the first roll is not reused.
			chance = Random.Range(0.0f,1.0f);
            
            // Logs the bought state and this roll on every try that reaches this stage.
            Debug.Log("is special bought : " + TelvelinMarketController.IsAnySpecialPassengerBought() + " and chance is : " + chance);

            // With any character bought, rolls below 0.8 pick one, so about 80% of these picks go
            // to bought characters and the rest fall through to the class roll.
            if(TelvelinMarketController.IsAnySpecialPassengerBought() && chance < 0.8f){ //if is special bought and the chance is blew 0.8

                // Each bought character gets weight 0.1 and the rest 0, so bought ones share the
                // pick equally; e.g. with pinkPanther and mario bought the total is 0.2, a roll
                // below 0.1 picks pinkPanther and one from 0.1 up picks mario.
                float _pinkPanther = TelvelinMarketController.pinkPantherPassenger ? 0.1f : 0f;
                float _spiderMan = TelvelinMarketController.spiderManPassenger ? 0.1f : 0f;
                float _undertaker = TelvelinMarketController.undertakerPassenger ? 0.1f : 0f;
                float _batman = TelvelinMarketController.batmanPassenger ? 0.1f : 0f;
                float _sonic = TelvelinMarketController.sonicPassenger ? 0.1f : 0f;
                float _mario = TelvelinMarketController.marioPassenger ? 0.1f : 0f;
                float _raphael = TelvelinMarketController.raphaelPassenger ? 0.1f : 0f;
                float _noMoreDoll = TelvelinMarketController.noMoreDollPassenger ? 0.1f : 0f;
                float _charlie = TelvelinMarketController.charliePassenger ? 0.1f : 0f;

                // The roll spans the summed weights; each branch below owns the slice between the
                // sums before and after its weight, in the order pinkPanther, spiderMan,
                // undertaker, batman, sonic, mario, raphael, noMoreDoll, charlie. A zero weight
                // gives an empty slice.
                chance = Random.Range(0.0f, (_pinkPanther + _spiderMan + _undertaker + _batman + _sonic + _mario + _raphael + _noMoreDoll + _charlie));

                if (chance < _pinkPanther)
                {
                    for (int i = pinkPanther_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!pinkPanther_passenger[i].activeSelf)
                        {
                            selectedPassenger = pinkPanther_passenger[i];
                            passengerProfilePic = pinkpanther_profilePic;
                        }
                    }
                }
                else if (chance >= _pinkPanther && chance < _pinkPanther + _spiderMan)
                {
                    for (int i = spiderman_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!spiderman_passenger[i].activeSelf)
                        {
                            selectedPassenger = spiderman_passenger[i];
                            passengerProfilePic = spiderman_profilePic;

                        }
                    }
                }
                else if (chance >= _pinkPanther + _spiderMan && chance < _pinkPanther + _spiderMan + _undertaker)
                {
                    for (int i = undertaker_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!undertaker_passenger[i].activeSelf)
                        {
                            selectedPassenger = undertaker_passenger[i];
                            passengerProfilePic = undertaker_profilePic;
                        }
                    }
                }
                else if (chance >= _pinkPanther + _spiderMan + _undertaker && chance < _pinkPanther + _spiderMan + _undertaker + _batman)
                {
                    for (int i = batman_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!batman_passenger[i].activeSelf)
                        {
                            selectedPassenger = batman_passenger[i];
                            passengerProfilePic = batman_profilePic;
                        }
                    }
                }
                else if (chance >= _pinkPanther+ _spiderMan + _undertaker + _batman && chance < _pinkPanther + _spiderMan + _undertaker + _batman + _sonic)
                {
                    for (int i = sonic_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!sonic_passenger[i].activeSelf)
                        {
                            selectedPassenger = sonic_passenger[i];
                            passengerProfilePic = sonic_profilePic;
                        }
                    }
                }
                else if (chance >= _pinkPanther + _spiderMan + _undertaker + _batman + _sonic && chance < _pinkPanther + _spiderMan + _undertaker + _batman + _sonic + _mario)
                {
                    for (int i = mario_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!mario_passenger[i].activeSelf)
                        {
                            selectedPassenger = mario_passenger[i];
                            passengerProfilePic = mario_profilePic;
                        }
                    }
                }
                else if (chance >= _pinkPanther + _spiderMan + _undertaker + _batman + _sonic + _mario && chance < _pinkPanther + _spiderMan + _undertaker + _batman + _sonic + _mario + _raphael)
                {
                    for (int i = raphael_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!raphael_passenger[i].activeSelf)
                        {
                            selectedPassenger = raphael_passenger[i];
                            passengerProfilePic = raphael_prifilePic;

                        }
                    }
                }
                else if (chance >= _pinkPanther + _spiderMan + _undertaker + _batman + _sonic + _mario + _raphael && chance < _pinkPanther + _spiderMan + _undertaker + _batman + _sonic + _mario + _raphael + _noMoreDoll)
                {
                    // The noMoreDoll flag draws from the ragdoll pool.
                    for (int i = ragdoll_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!ragdoll_passenger[i].activeSelf)
                        {
                            selectedPassenger = ragdoll_passenger[i];
                            passengerProfilePic = ragdoll_profilePic;
                        }
                    }
                }
                else if (chance >= _pinkPanther + _spiderMan + _undertaker + _batman + _sonic + _mario + _raphael + _noMoreDoll && chance < _pinkPanther + _spiderMan + _undertaker + _batman + _sonic + _mario + _raphael + _noMoreDoll + _charlie)
                {
                    for (int i = charllie_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!charllie_passenger[i].activeSelf)
                        {
                            selectedPassenger = charllie_passenger[i];
                            passengerProfilePic = charllie_profilePic;
                        }
                    }
                }
                // A bought character is always accessable, and its fare is the special rate.
                accessable = true;
                passengerClass = PassengerClass.Special;
            } 
            else {
                // Class roll for the active difficulty; Beginner shares the easy weights.
                if (GameController.gameState == GameState.Easy || GameController.gameState == GameState.Beginner)
                {
                    // With the easy defaults the sum is 1.0: a roll of 0.65 is past 0.5 but below
                    // 0.7, giving class Two, and 0.95 is past 0.9, giving class Five.
                    chance = Random.Range(0.0f, easy_classOneChance + easy_classTwoChance + easy_classThreeChance + easy_classFourChance + easy_classFiveChance);
                    // Each later branch owns the slice from the sum of the weights before it up to
                    // that sum plus its own weight.
                    if (chance < easy_classOneChance)
                    {
                        passengerClass = PassengerClass.One;
                    }
                    else if (chance >= easy_classOneChance && chance < easy_classOneChance + easy_classTwoChance)
                    {
                        passengerClass = PassengerClass.Two;
                    }
                    else if (chance >= easy_classOneChance + easy_classTwoChance && chance < easy_classOneChance + easy_classTwoChance + easy_classThreeChance)
                    {
                        passengerClass = PassengerClass.Three;
                    }
                    else if (chance >= easy_classOneChance + easy_classTwoChance + easy_classThreeChance && chance < easy_classOneChance + easy_classTwoChance + easy_classThreeChance + easy_classFourChance)
                    {
                        passengerClass = PassengerClass.Four;
                    }
                    else if (chance >= easy_classOneChance + easy_classTwoChance + easy_classThreeChance + easy_classFourChance && chance < easy_classOneChance + easy_classTwoChance + easy_classThreeChance + easy_classFourChance + easy_classFiveChance)
                    {
                        passengerClass = PassengerClass.Five;
                    }

                }
                else if (GameController.gameState == GameState.Normal)
                {
                    chance = Random.Range(0.0f, normal_classOneChance + normal_classTwoChance + normal_classThreeChance + normal_classFourChance + normal_classFiveChance);
                    if (chance < normal_classOneChance)
                    {
                        passengerClass = PassengerClass.One;
                    }
                    else if (chance >= normal_classOneChance && chance < normal_classOneChance + normal_classTwoChance)
                    {
                        passengerClass = PassengerClass.Two;
                    }
                    else if (chance >= normal_classOneChance + normal_classTwoChance && chance < normal_classOneChance + normal_classTwoChance + normal_classThreeChance)
                    {
                        passengerClass = PassengerClass.Three;
                    }
                    else if (chance >= normal_classOneChance + normal_classTwoChance + normal_classThreeChance && chance < normal_classOneChance + normal_classTwoChance + normal_classThreeChance + normal_classFourChance)
                    {
                        passengerClass = PassengerClass.Four;
                    }
                    else if (chance >= normal_classOneChance + normal_classTwoChance + normal_classThreeChance + normal_classFourChance && chance < normal_classOneChance + normal_classTwoChance + normal_classThreeChance + normal_classFourChance + normal_classFiveChance)
                    {
                        passengerClass = PassengerClass.Five;
                    }
                }
                else if (GameController.gameState == GameState.Hard)
                {
                    chance = Random.Range(0.0f, hard_classOneChance + hard_classTwoChance + hard_classThreeChance + hard_classFourChance + hard_classFiveChance);
                    if (chance < hard_classOneChance)
                    {
                        passengerClass = PassengerClass.One;
                    }
                    else if (chance >= hard_classOneChance && chance < hard_classOneChance + hard_classTwoChance)
                    {
                        passengerClass = PassengerClass.Two;
                    }
                    else if (chance >= hard_classOneChance + hard_classTwoChance && chance < hard_classOneChance + hard_classTwoChance + hard_classThreeChance)
                    {
                        passengerClass = PassengerClass.Three;
                    }
                    else if (chance >= hard_classOneChance + hard_classTwoChance + hard_classThreeChance && chance < hard_classOneChance + hard_classTwoChance + hard_classThreeChance + hard_classFourChance)
                    {
                        passengerClass = PassengerClass.Four;
                    }
                    else if (chance >= hard_classOneChance + hard_classTwoChance + hard_classThreeChance + hard_classFourChance && chance < hard_classOneChance + hard_classTwoChance + hard_classThreeChance + hard_classFourChance + hard_classFiveChance)
                    {
                        passengerClass = PassengerClass.Five;
                    }
                }
                // If the difficulty matches none of these checks, or a float roll lands on the
                // very top of its range, no branch sets passengerClass and the value from an
                // earlier pick remains.
                if (GameController.gameState == GameState.VeryHard)
                {
                    chance = Random.Range(0.0f, veryHard_classOneChance + veryHard_classTwoChance + veryHard_classThreeChance + veryHard_classFourChance + veryHard_classFiveChance);
                    if (chance < veryHard_classOneChance)
                    {
                        passengerClass = PassengerClass.One;
                    }
                    else if (chance >= veryHard_classOneChance && chance < veryHard_classOneChance + veryHard_classTwoChance)
                    {
                        passengerClass = PassengerClass.Two;
                    }
                    else if (chance >= veryHard_classOneChance + veryHard_classTwoChance && chance < veryHard_classOneChance + veryHard_classTwoChance + veryHard_classThreeChance)
                    {
                        passengerClass = PassengerClass.Three;
                    }
                    else if (chance >= veryHard_classOneChance + veryHard_classTwoChance + veryHard_classThreeChance && chance < veryHard_classOneChance + veryHard_classTwoChance + veryHard_classThreeChance + veryHard_classFourChance)
                    {
                        passengerClass = PassengerClass.Four;
                    }
                    else if (chance >= veryHard_classOneChance + veryHard_classTwoChance + veryHard_classThreeChance + veryHard_classFourChance && chance < veryHard_classOneChance + veryHard_classTwoChance + veryHard_classThreeChance + veryHard_classFourChance + veryHard_classFiveChance)
                    {
                        passengerClass = PassengerClass.Five;
                    }
                }

                // Same class-to-pool search as SelectCertainPassenger: a coin flip picks the
                // gender pool and the highest free index is taken, so a full pool makes this try
                // fail. A passengerClass still Special from an earlier pick matches no case and
                // also fails.
                switch (passengerClass)
                {
                    case PassengerClass.One:
                        chance = Random.Range(0.0f, 2.0f);
                        if (chance < 1.0f)
                        {
                            for (int i = veryLowClassMan_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!veryLowClassMan_passenger[i].activeSelf)
                                {
                                    selectedPassenger = veryLowClassMan_passenger[i];
                                    passengerProfilePic = veryLowClassMan_profilePic;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int i = veryLowClassWoman_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!veryLowClassWoman_passenger[i].activeSelf)
                                {
                                    selectedPassenger = veryLowClassWoman_passenger[i];
                                    passengerProfilePic = veryLowClassWoman_profilePic;
                                    break;
                                }
                            }
                        }
                        break;
                    case PassengerClass.Two:
                        chance = Random.Range(0.0f, 2.0f);
                        if (chance < 1.0f)
                        {
                            for (int i = lowClassMan_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!lowClassMan_passenger[i].activeSelf)
                                {
                                    selectedPassenger = lowClassMan_passenger[i];
                                    passengerProfilePic = lowClassMan_profilePic;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int i = lowClassWoman_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!lowClassWoman_passenger[i].activeSelf)
                                {
                                    selectedPassenger = lowClassWoman_passenger[i];
                                    passengerProfilePic = lowClassWoman_profilePic;
                                    break;
                                }
                            }
                        }
                        break;
                    case PassengerClass.Three:
                        chance = Random.Range(0.0f, 2.0f);
                        if (chance < 1.0f)
                        {
                            for (int i = normalClassMan_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!normalClassMan_passenger[i].activeSelf)
                                {
                                    selectedPassenger = normalClassMan_passenger[i];
                                    passengerProfilePic = normalClassMan_profilePic;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int i = normalClassWoman_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!normalClassWoman_passenger[i].activeSelf)
                                {
                                    selectedPassenger = normalClassWoman_passenger[i];
                                    passengerProfilePic = normalClassWoman_profilePic;
                                    break;
                                }
                            }
                        }
                        break;
                    case PassengerClass.Four:
                        chance = Random.Range(0.0f, 2.0f);
                        if (chance < 1.0f)
                        {
                            for (int i = highClassMan_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!highClassMan_passenger[i].activeSelf)
                                {
                                    selectedPassenger = highClassMan_passenger[i];
                                    passengerProfilePic = highClassMan_profilePic;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int i = highClassWoman_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!highClassWoman_passenger[i].activeSelf)
                                {
                                    selectedPassenger = highClassWoman_passenger[i];
                                    passengerProfilePic = highClassWoman_profilePic;
                                    break;
                                }
                            }
                        }
                        break;
                    case PassengerClass.Five:
                        chance = Random.Range(0.0f, 2.0f);
                        if (chance < 1.0f)
                        {
                            for (int i = veryHighClassMan_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!veryHighClassMan_passenger[i].activeSelf)
                                {
                                    selectedPassenger = veryHighClassMan_passenger[i];
                                    passengerProfilePic = veryHighClassMan_profilePic;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int i = veryHighClassWoman_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!veryHighClassWoman_passenger[i].activeSelf)
                                {
                                    selectedPassenger = veryHighClassWoman_passenger[i];
                                    passengerProfilePic = veryHighClassWoman_profilePic;
                                    break;
                                }
                            }
                        }
                        break;
                }
                // accessable is only updated on success, so a failed try leaves it for the next
                // one to set.
                if (selectedPassenger != null)
                {
                    accessable = (int)Car_Controller.instance.carClass >= (int)passengerClass;
                }
            }
		}

		// True exactly when some stage found a free object; passengerClass, accessable and
		// passengerProfilePic may have changed even when this returns false.
		if (selectedPassenger == null) {
			return false;
		}
		return true;

	}



	/// <summary>
	/// Draws the trip length from the range of the current difficulty. Int Random.Range excludes
	/// the max, so normal, for example, gives 5 to 11. Any other game state leaves
	/// destinationLenght as it was.
	/// </summary>
	void SetDestinationLenght(){
		if (GameController.gameState == GameState.Beginner || GameController.gameState == GameState.Easy) {
			destinationLenght = Random.Range (easy_minDestinationLenght, easy_MaxDestinationLenght);
		} else if (GameController.gameState == GameState.Normal) {
			destinationLenght = Random.Range (normal_minDestinationLenght,normal_maxDestinationLenght);
		} else if (GameController.gameState == GameState.Hard) {
			destinationLenght = Random.Range (hard_mineDestinationLenght, hard_maxDestinationLenght);
		} else if (GameController.gameState == GameState.VeryHard) {
			destinationLenght = Random.Range (veryHard_minDestinationLenght, veryHard_maxDestinationLenght);
		} 
	}

	/// <summary>
	/// Fare is destinationLenght times the rate of passengerClass; e.g. a Special passenger on a
	/// length 10 trip pays 10 * 25 = 250. A class with no case leaves travelCost unchanged.
	/// </summary>
	void SetTravelCost(){
		switch (passengerClass) {
		case PassengerClass.One:
			travelCost = destinationLenght * classOneCostRefrence;
			break;
		case PassengerClass.Two:
			travelCost = destinationLenght * classTwoCostRefrence;
			break;
		case PassengerClass.Three:
			travelCost = destinationLenght * classThreeCostRefrence;
			break;
		case PassengerClass.Four:
			travelCost = destinationLenght * classFourCostRefrence;
			break;
		case PassengerClass.Five:
			travelCost = destinationLenght * classFiveCostRefrence;
			break;
		case PassengerClass.Special:
			travelCost = destinationLenght * specialClassCostRefrence;
			break;
		}
	}

	/// <summary>
	/// Colors the pickup area by trip length in three bands: green, yellow and red. It is public,
	/// and the bands come from the easy min and very hard max, so they are the same at every
	/// difficulty.
	/// </summary>
	public void SetAreaColor(){
		// The sum is already an int, so this is integer division; with the defaults (3 + 22) / 3 =
		// 8.
		int refrence = (int) Mathf.Floor((easy_minDestinationLenght + veryHard_maxDestinationLenght) / 3);
		// With the reference of 8, lengths up to 8 are green.
		if (destinationLenght <= refrence) {// 1 REFRENCE
			PassengerArea.SendMessage("SetColorSprite",AreaColor.Green,SendMessageOptions.DontRequireReceiver);
		} else if (destinationLenght > refrence && destinationLenght < refrence * 2) {// 1 REFRENCE - 2 REFRENCES
			// Lengths 9 to 15 land here, above one reference and below two.
			PassengerArea.SendMessage("SetColorSprite",AreaColor.Yellow,SendMessageOptions.DontRequireReceiver);
		} else if (destinationLenght >= refrence * 2) {// 2REFRENCES
			// Lengths of 16 and up are red. The three tests cover every length, so one message is
			// always sent.
			PassengerArea.SendMessage("SetColorSprite",AreaColor.Red,SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Tells the area to hide itself by message; with DontRequireReceiver no error is raised if
	/// nothing handles it.
	/// </summary>
	public void HidePassengerArea(){
		PassengerArea.SendMessage("HidePassengerArea",SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// With no selectedPassenger (a forced class with none free) it spawns nothing; the retry
	/// that SelectCertainPassenger scheduled spawns one later. The accessable flag must be final
	/// before this runs, since it is copied to the passenger here.
	/// </summary>
	void SpawnPassenger(){
		// Clearing spawnedPassenger here keeps RevertPassenger from deactivating an object this
		// spot no longer holds.
		if (selectedPassenger == null) {
			spawnedPassenger = null;
			return;
		}
		// Activating marks the object taken, so later searches skip it until it is released.
		selectedPassenger.SetActive (true);
		spawnedPassenger = selectedPassenger;
		// Placed at this spawner's position and parented to its grandparent, which must exist, as
		// transform.parent.parent is read unchecked.
		spawnedPassenger.transform.position = transform.position;
		spawnedPassenger.transform.parent = transform.parent.parent;
		// accessable is set on the passenger's Passenger_Controller_v2 before its RevertMe is
		// called; the object must carry that component.
		spawnedPassenger.transform.GetComponent<Passenger_Controller_v2> ().accessable = accessable;
		spawnedPassenger.transform.GetComponent<Passenger_Controller_v2> ().RevertMe ();
		// The area controller gets this passenger's transform and its myName.
		PassengerArea.GetComponent<PassengerArea_Controller_v2> ().Passenger = spawnedPassenger.transform;
		PassengerArea.GetComponent<PassengerArea_Controller_v2> ().myPassengerName = spawnedPassenger.transform.GetComponent<Passenger_Controller_v2> ().myName;

		// UpSide passengers get the up-side sprite layer and face right, all others the down-side
		// layer and face left; messages with no handler are ignored.
		if (mySide == PassengerSide.UpSide) {
			spawnedPassenger.transform.SendMessage("SetSpriteLayerForUpSide",SendMessageOptions.DontRequireReceiver);
			spawnedPassenger.transform.SendMessage("LookAtRight",SendMessageOptions.DontRequireReceiver);
		} else {
			spawnedPassenger.transform.SendMessage("SetSpriteLayerForDownSide",SendMessageOptions.DontRequireReceiver);
			spawnedPassenger.transform.SendMessage("LookAtLeft",SendMessageOptions.DontRequireReceiver);
		}
	}

}
