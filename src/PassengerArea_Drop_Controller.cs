/*
 * Handles a standalone drop zone: when the car stops within dropDistance horizontally and under
 * 0.75 vertically, the passenger is dropped once and the sprite hidden. Until then, if the
 * tutorial is in its drop step and the car moves more than dropDistance + 1 past the zone, the
 * screen flashes and tutorial level 4 restarts.
 */
using UnityEngine;

public class PassengerArea_Drop_Controller : MonoBehaviour
{
    private Transform playerCar;

    private float distanceToPlayerCar;
    private float difY;

    [Space(7)]
    public float dropDistance = 0.3f;

    private bool stayChecked;

    private SpriteRenderer spriteRenderer;

    /// <summary>
    /// Set on a successful drop; it stops both the stop check and the tutorial reset until
    /// RevertPassenger clears it.
    /// </summary>
    private bool correctlyDrop;

    void Awake()
    {
        spriteRenderer = transform.GetComponent<SpriteRenderer>();
    }

    // Use this for initialization
    void Start()
    {
        playerCar = GameObject.FindGameObjectWithTag("PlayerCar").transform;
    }

    /// <summary>
    /// A reverted zone takes a drop again, and in the drop step passing it restarts the step.
    /// </summary>
    public void RevertPassenger()
    {
        stayChecked = false;
        spriteRenderer.enabled = true;
        correctlyDrop = false;
    }

    void FixedUpdate()
    {
        if (Car_Controller.carState == CarState.Stay && !stayChecked && !correctlyDrop)
        {
            stayChecked = true;
            distanceToPlayerCar = Mathf.Abs(playerCar.position.x - transform.position.x);
            difY = Mathf.Abs(playerCar.position.y - transform.position.y);
            if (distanceToPlayerCar <= dropDistance && difY < .75f)
            {
                Car_Passenger_Ctrl.instance.DropPassenger(false);
                spriteRenderer.enabled = false;
                correctlyDrop = true;
            }
        }
        else if (stayChecked && Car_Controller.carState != CarState.Stay)
        {
            stayChecked = false;
        }

        if (!correctlyDrop)
        {
            // Signed difference, positive only when the car is past the zone; with the default 0.3
            // the reset fires beyond 1.3.
            distanceToPlayerCar = playerCar.position.x - transform.position.x;
            if (GamePlayTutorialCtrl.tutState == TutorialState.DropPassenger)
            {
                if (distanceToPlayerCar > dropDistance + 1)
                {
                    WhiteFlash.instance.Flash();
                    LevelPooler.instance.ResetTutorial(tutorialLevel: 4);
                    GamePlayTutorialCtrl.instance.PlayGeneralFailSound();
                }
            }
        }
    }
}
