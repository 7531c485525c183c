/*
 * Replaces the player's car object with the prefab matching PlayerProperty_Controller.selectedCar.
 * Start waits 0.1 seconds and calls SpawnCar once, and other code can call it again later. When
 * the selection differs from the static currentCar, SpawnCar picks the prefab field through a
 * switch and instantiates it at spawnPosition. It then copies the old car's accident flag and
 * sorting order, destroys the old car, parents the new one under carParent and passes its top and
 * bottom positions to the Car_Controller there. When the selection is unchanged, it only
 * reactivates the existing car.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;


public class PlayerCarSpawner : MonoBehaviour {

	public static PlayerCarSpawner instance;

    /// <summary>
    /// The model that existPlayerCar shows. Because it is static, it keeps its value when this
    /// component is recreated. Its starting value means a first call with Zhian_ref selected keeps
    /// the car already in the scene instead of spawning one.
    /// </summary>
    public static CarModel currentCar = CarModel.Zhian_ref;
    /// <summary>
    /// The current player car. SpawnCar reads its Car_Collision and SpriteRenderer before
    /// destroying it, then points this field at the new instance.
    /// </summary>
    public GameObject existPlayerCar;
    public GameObject carParent;
    public Transform spawnPosition;
    /// <summary>
    /// Not reset between calls, so a CarModel without a case below leaves the prefab chosen by an
    /// earlier call.
    /// </summary>
    GameObject selectedCarToSpawn;

    [Space(7)]
    public GameObject zhian_ref;
    public GameObject zhian_spider;
    public GameObject zhian_brazil;

    [Space(7)]
    public GameObject reno_ref;
    public GameObject reno_Pk;
    public GameObject reno_mario;

    [Space(7)]
    public GameObject peykan_ref;
    public GameObject peykan_taxi;
    public GameObject peykan_javanan;

    [Space(7)]
    public GameObject pride_ref;
    public GameObject pride_frank;
    public GameObject pride_sport;

    [Space(7)]
    public GameObject volkWagen_ref;
    public GameObject volksWagen_happy;
    public GameObject volksWagen_TMNT;
    public GameObject volksWagen_OP;
    public GameObject volksWagen_Metal;

    [Space(7)]
    public GameObject chevrollet_ref;
    public GameObject chevrollet_redFire;
    public GameObject chevrollet_undertaker;

    [Space(7)]
    public GameObject patrol_ref;
    public GameObject patrol_sonic;
    public GameObject patrol_sport;
    public GameObject patrol_jungle;

    [Space(7)]
    public GameObject pontiac_ref;
    public GameObject pontiac_pink;
    public GameObject pontiac_fireBird;

    [Space(7)]
    public GameObject benz_ref;
    public GameObject benz_NMD;
    public GameObject benz_black;

    [Space(7)]
    public GameObject bmw_ref;
    public GameObject bmw_charllie;
    public GameObject bmw_sport;

    [Space(7)]
    public GameObject lambuurgini_countach;
    public GameObject nissan_gold;

    [Space(7)]
    public GameObject mvm_ref;
    public GameObject mvm_pink;


    [Space(7)]
    public GameObject samand_ref;
    public GameObject samand_fire;


    [Space(7)]
    public GameObject santafe_ref;
    public GameObject santafe_sport;


    [Space(7)]
    public GameObject porsche911_ref;
    public GameObject porsche911_sport;


    [Space(7)]
    public GameObject pegou206_ref;
    public GameObject pegou206_sport;




    private void Awake()
    {
        instance = this;
    }

    IEnumerator Start () {


        // The first spawn happens after this short wait rather than in the first frame of Start.
        yield return new WaitForSeconds(0.1f);

        SpawnCar();

    }
	

	public void SpawnCar () {


        // Example: if currentCar is Zhian_ref and Pride_sport is selected, a new instance is made;
        // calling again with Pride_sport takes the else branch.
        if (currentCar != PlayerProperty_Controller.selectedCar)
        {
            currentCar = PlayerProperty_Controller.selectedCar;

            // Several enum members and field names differ in wording, so the pairing between model
            // and prefab exists only in this switch. A new model needs both a field and a case
            // here.
            switch (currentCar)
            {
                case CarModel.Zhian_ref:
                    selectedCarToSpawn = zhian_ref;
                    break;

                case CarModel.Zhian_spider:
                    selectedCarToSpawn = zhian_spider;
                    break;

                case CarModel.Zhian_brezil:
                    selectedCarToSpawn = zhian_brazil;
                    break;

                case CarModel.Renault5_ref:
                    selectedCarToSpawn = reno_ref;
                    break;

                case CarModel.Renault5_PK:
                    selectedCarToSpawn = reno_Pk;
                    break;

                case CarModel.Renault5_mario:
                    selectedCarToSpawn = reno_mario;
                    break;

                case CarModel.Peykan_ref:
                    selectedCarToSpawn = peykan_ref;
                    break;

                case CarModel.Peykan_taxi:
                    selectedCarToSpawn = peykan_taxi;
                    break;

                case CarModel.Peykan_javanan:
                    selectedCarToSpawn = peykan_javanan;
                    break;

                case CarModel.Pride_ref:
                    selectedCarToSpawn = pride_ref;
                    break;

                case CarModel.Pride_frank:
                    selectedCarToSpawn = pride_frank;
                    break;

                case CarModel.Pride_sport:
                    selectedCarToSpawn = pride_sport;
                    break;

                case CarModel.VolksWagen_ref:
                    selectedCarToSpawn = volkWagen_ref;
                    break;

                case CarModel.VolksWagen_happy:
                    selectedCarToSpawn = volksWagen_happy;
                    break;

                case CarModel.VolksWagen_turtles:
                    selectedCarToSpawn = volksWagen_TMNT;
                    break;

                case CarModel.VolksWagen_OP:
                    selectedCarToSpawn = volksWagen_OP;
                    break;

                case CarModel.VolksWagen_Metal:
                    selectedCarToSpawn = volksWagen_Metal;
                    break;

                case CarModel.Chevrolet_ref:
                    selectedCarToSpawn = chevrollet_ref;
                    break;

                case CarModel.Chevrolet_redFire:
                    selectedCarToSpawn = chevrollet_redFire;
                    break;

                case CarModel.Chevrolet_undertaker:
                    selectedCarToSpawn = chevrollet_undertaker;
                    break;

                case CarModel.Patrol_ref:
                    selectedCarToSpawn = patrol_ref;
                    break;

                case CarModel.Patrol_sonic:
                    selectedCarToSpawn = patrol_sonic;
                    break;

                case CarModel.Patrol_sport:
                    selectedCarToSpawn = patrol_sport;
                    break;

                case CarModel.Patrol_Jungle:
                    selectedCarToSpawn = patrol_jungle;
                    break;

                case CarModel.Pontiac_ref:
                    selectedCarToSpawn = pontiac_ref;
                    break;

                case CarModel.Pontiac_pinkPanther:
                    selectedCarToSpawn = pontiac_pink;
                    break;

                case CarModel.Pontiac_green:
                    selectedCarToSpawn = pontiac_fireBird;
                    break;

                case CarModel.Benz_ref:
                    selectedCarToSpawn = benz_ref;
                    break;

                case CarModel.Benz_NMD:
                    selectedCarToSpawn = benz_NMD;
                    break;

                case CarModel.Benz_black:
                    selectedCarToSpawn = benz_black;
                    break;

                case CarModel.BMW_ref:
                    selectedCarToSpawn = bmw_ref;
                    break;

                case CarModel.BMW_chaplin:
                    selectedCarToSpawn = bmw_charllie;
                    break;

                case CarModel.BMW_sport:
                    selectedCarToSpawn = bmw_sport;
                    break;

                case CarModel.Lamburgini_countach:
                    selectedCarToSpawn = lambuurgini_countach;
                    break;

                case CarModel.Nissan_gold:
                    selectedCarToSpawn = nissan_gold;
                    break;


                case CarModel.Pegou206_ref:
                    selectedCarToSpawn = pegou206_ref;
                    break;

                case CarModel.Pegou206_sport:
                    selectedCarToSpawn = pegou206_sport;
                    break;




                case CarModel.Mvm_ref:
                    selectedCarToSpawn = mvm_ref;
                    break;

                case CarModel.Mvm_pink:
                    selectedCarToSpawn = mvm_pink;
                    break;


                case CarModel.Samand_ref:
                    selectedCarToSpawn = samand_ref;
                    break;

                case CarModel.Samand_fire:
                    selectedCarToSpawn = samand_fire;
                    break;


                case CarModel.Santafe_ref:
                    selectedCarToSpawn = santafe_ref;
                    break;

                case CarModel.Santafe_Sport:
                    selectedCarToSpawn = santafe_sport;
                    break;


                case CarModel.Porsche911_ref:
                    selectedCarToSpawn = porsche911_ref;
                    break;

                case CarModel.Porsche911_Sport:
                    selectedCarToSpawn = porsche911_sport;
                    break;
            }

            // The rotation is 330 degrees about z, the same as −30 degrees.
            GameObject carGO = Instantiate(selectedCarToSpawn, spawnPosition.position, Quaternion.Euler(0, 0, 330));
            // Both values come from the old car, so it must still exist here; the Destroy below
            // comes after these reads.
            carGO.transform.GetComponent<Car_Collision>().accident = existPlayerCar.transform.GetComponent<Car_Collision>().accident;
            carGO.transform.GetComponent<SpriteRenderer>().sortingOrder = existPlayerCar.transform.GetComponent<SpriteRenderer>().sortingOrder;


            // Unity's Destroy takes effect at the end of the frame, but the field is repointed at
            // once, so later calls see only the new car.
            Destroy(existPlayerCar);
            existPlayerCar = carGO;

            // Setting transform.parent keeps the world position, so the car stays at spawnPosition
            // after it joins carParent.
            existPlayerCar.transform.parent = carParent.transform;

            // Each car prefab carries its own top and bottom markers. Without these two lines the
            // controller would keep referring to the old car's markers.
            carParent.transform.GetComponent<Car_Controller>().topPosition = existPlayerCar.transform.GetComponent<Car>().myTopPosition;
            carParent.transform.GetComponent<Car_Controller>().bottomPosition = existPlayerCar.transform.GetComponent<Car>().myBottomPosition;

        }
        else
        {

            // Same model: the scene car is kept and only re-enabled if it was hidden. Nothing
            // happens when the field is null.
            if (existPlayerCar != null)
                if(!existPlayerCar.activeSelf)
                    existPlayerCar.SetActive(true);

        }


    }

    /// <summary>
    /// Reads the flag from the current car's Car component, so existPlayerCar must be set when this
    /// is called.
    /// </summary>
    public bool CheckSpecialCar()
    {

        return existPlayerCar.transform.GetComponent<Car>().isSpecialCar;

    }

}
