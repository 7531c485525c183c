/*
 * Holds the drop-off and pick-up clips and plays them through the shared Sound_Controller source.
 * It exposes itself as a static instance that is set in Start rather than Awake.
 */
using UnityEngine;

public class PassengerSound_DropPickUp : MonoBehaviour {
    public static PassengerSound_DropPickUp instance;

    public AudioClip dropPassenger;
    public AudioClip pickupPassenger;

    // Use this for initialization
    void Start() {
        instance = this;
    }

    public void PlayDropPassengerSound() {
        Sound_Controller.instance.PlayOneShot(dropPassenger);
    }

    public void PlayPickUpPassengerSound() {
        Sound_Controller.instance.PlayOneShot(pickupPassenger);
    }

}
