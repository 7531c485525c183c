/*
 * Lets a coin fly to the player's car while the coin magnet power is on. FixedUpdate latches
 * goToPlayer once the car is close enough horizontally. Update then moves the coin toward the car
 * at a speed that rises every frame. ResetMe restores the start position so the coin can be
 * reused.
 */
using UnityEngine;

public class Coin_Controller : MonoBehaviour
{
    public int value = 1;
    
    Vector3 myPos;

    Transform playerCar;

    /// <summary>
    /// Compared only against the x distance; height and depth are ignored.
    /// </summary>
    float disToFollow = 5.7f;
    bool goToPlayer;

    float followSpeed = 3f;
    float followAcceleration = 0.7f;

    public void DestroyMe()
    {
        gameObject.SetActive(false);
    }

    public void ResetMe()
    {
        // myPos is the local position captured in Start, so ResetMe assumes Start has already run.
        transform.localPosition = myPos;
        goToPlayer = false;
        followSpeed = 3f;
    }

    private void Start()
    {
        myPos = transform.localPosition;
    }

    private void FixedUpdate()
    {
        if(ExtraPowers.CoinMagnet && !GameController.GameIsOver)
        {
            if(playerCar == null)
            {
                playerCar = GameObject.FindWithTag("PlayerCar").transform;
            }

            // Once latched, goToPlayer stays true even if the magnet ends, until ResetMe clears
            // it.
            if (!goToPlayer)
            {
                if (Mathf.Abs(playerCar.position.x - transform.position.x) <= disToFollow)
                {
                    goToPlayer = true;
                }
            }
        }
    }

    private void Update()
    {
        if(goToPlayer)
        {
            transform.position = Vector3.MoveTowards(transform.position, playerCar.position, followSpeed * Time.deltaTime);
            // Speed grows per rendered frame, not per second: after 10 frames it is 3 + 7 = 10
            // units per second.
            followSpeed += followAcceleration;
        }
    }
}
