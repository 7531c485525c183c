/*
 * Drives a roadside passenger's reaction to the player car from their signed horizontal distance,
 * raising and lowering a hand through Animator triggers and opening or closing a dialog balloon.
 * While a passenger is already in the car or the game is over, it forces the hand down and hides
 * the balloon. Public methods flip the facing, swap sorting layers and detach the passenger back
 * to its first parent at a parked position.
 */
using UnityEngine;

public class Passenger_Controller_v2 : MonoBehaviour {

    public PassengerName myName;

    [Space(9f)]
    public GameObject dialogBaloon;

    [Space(8f)]
    public bool imSpecial;
    [Space(8f)]
    public float handUpDis = 3.5f;
    public float handDownDis = 1f;

    [Space(8f)]
    public float openDialogBaloonDis = 2.5f;
    public float closeDialogBaloonDis = 1.5f;

    [HideInInspector]
    public bool accessable = true;

    private Animator anim;
    private Transform playerCar;
    private bool handIsUp;

    private Transform mainParent;

    private bool spawnedBefore;

    void Awake()
    {
        // ReleaseMe reattaches the passenger to this parent.
        mainParent = transform.parent;
        // dialogBaloon must carry a DialogMannager_V2; it receives this passenger's name.
        dialogBaloon.transform.GetComponent<DialogMannager_V2>().myName = myName;

    }

    // Use this for initialization
    void Start()
    {
        anim = transform.GetComponent<Animator>();
        playerCar = GameObject.FindGameObjectWithTag("PlayerCar").transform;            
    }

    void FixedUpdate()
    {
        // The car may not exist yet, or may be replaced; this looks it up again each step, and
        // while none is tagged PlayerCar the checks below wait.
        if (playerCar == null && GameObject.FindGameObjectWithTag("PlayerCar") != null)
        {
            playerCar = GameObject.FindGameObjectWithTag("PlayerCar").transform;
        }

        if (playerCar != null && !Car_Passenger_Ctrl.havePassenger && !GameController.GameIsOver)
        {
            // Control passenger hand up or down
            if (accessable == true)
            {
                // The distance is signed and positive only while the car is behind the passenger
                // on x, so the hand is never raised once the car has driven past.
                if ((transform.position.x - playerCar.position.x) <= handUpDis && (transform.position.x - playerCar.position.x) > handDownDis)
                {
                    // hand up if it is not 
                    if (!handIsUp)
                    {
                        handIsUp = true;
                        anim.SetTrigger("HandUp");
                    }
                }
                else if ((transform.position.x - playerCar.position.x) <= handDownDis && handIsUp)
                {
                    // hand down
                    handIsUp = false;
                    anim.SetTrigger("HandDown");
                }
            }         

            //Control baloon or NPC
            if ((transform.position.x - playerCar.position.x) <= openDialogBaloonDis && (transform.position.x - playerCar.position.x) > closeDialogBaloonDis)
            {
                if (!dialogBaloon.activeSelf)
                    dialogBaloon.SetActive(true);
            }
            else if ((transform.position.x - playerCar.position.x) <= closeDialogBaloonDis && dialogBaloon.activeSelf)
            {
                dialogBaloon.SetActive(false);
            }
        }
        else if (Car_Passenger_Ctrl.havePassenger || GameController.GameIsOver)
        {
            // Lowers the hand only when layer 0's current state is tagged HandUp, so the trigger
            // is not fired on every step.
            if (anim.GetCurrentAnimatorStateInfo(0).IsTag("HandUp"))
            {
                //hand down
                handIsUp = false;
                anim.SetTrigger("HandDown");
            }

            if (dialogBaloon.activeSelf)
                dialogBaloon.SetActive(false);
        }
    }

    public void SetSpriteLayerForUpSide()
    {
        transform.GetComponent<SpriteRenderer>().sortingLayerName = "PassengerBala";
    }

    public void SetSpriteLayerForDownSide()
    {
        transform.GetComponent<SpriteRenderer>().sortingLayerName = "Passenger";
    }

    /// <summary>
    /// Abs makes both flips idempotent: repeated calls keep the same sign instead of toggling. The
    /// balloon's scale is flipped along with the passenger's.
    /// </summary>
    public void LookAtLeft()
    {
        // Look at left
        transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        dialogBaloon.transform.localScale = new Vector3(-Mathf.Abs(dialogBaloon.transform.localScale.x), dialogBaloon.transform.localScale.y, dialogBaloon.transform.localScale.z);
    }

    public void LookAtRight()
    {
        // Look at right
        transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        dialogBaloon.transform.localScale = new Vector3(Mathf.Abs(dialogBaloon.transform.localScale.x), dialogBaloon.transform.localScale.y, dialogBaloon.transform.localScale.z);
    }

    public void RevertMe()
    {
        // The first call only records that the passenger has spawned; later calls lower the hand
        // if the object is active.
        if (spawnedBefore)
        {
            if (gameObject.activeSelf)
            {
                handIsUp = false;
                anim.SetTrigger("HandDown");
            }
        }
        else
            spawnedBefore = true;
    }

    public void ReleaseMe()
    {
        dialogBaloon.SetActive(false);
        gameObject.SetActive(false);
        transform.parent = mainParent;
        // Parks the deactivated passenger at a fixed far position.
        transform.position = new Vector3(500f, 500f, 0f);
    }

}
