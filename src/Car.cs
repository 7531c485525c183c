/*
 * Holds one car's tuning, hands it to the shared car controller and runs its ghost mode. At Start,
 * SetCarControllerVariables scales four per-frame values by 60 once. It then copies the speeds,
 * accelerations, class, transform and collision component into Car_Controller, then sets up the
 * car parent and the engine sound. SetGhostMode makes the sprite semi-transparent and sets the
 * static GhostMode flag. A coroutine later blinks the sprite and clears the flag.
 */
using UnityEngine;
using System.Collections;

public class Car : MonoBehaviour {

    public static Car instance = null;

    /// <summary>
    /// Static, so every reader sees one flag shared by all cars.
    /// </summary>
    public static bool GhostMode;

    [Space(8)]
    public CarClass carClass;
    public bool isSpecialCar;

    [Space(8)]
    public float myForwardSpeed;
    public float mySideSpeed;
    public float myBrakeSpeed;

    [Space(8)]
    public float forwardAcceleration;
    public float sideAcceleration;

    [Space(8)]
    public Vector3 myTopPosition;
    public Vector3 myBottomPosition;

    private SpriteRenderer spriteRender;
    private bool performanceCalculated;
    
	[FMODUnity.EventRef]
	public string myEngineSound = "event:/Zian";

    private void Awake()
    {
        instance = this;
        spriteRender = transform.GetComponent<SpriteRenderer>();
    }

    private void Start()
    {
        SetCarControllerVariables();
    }
    
    public void SetGhostMode(bool active, float time)
    {
        // Stopping a pending deactivation first means a new call restarts the timer, so an earlier
        // timer cannot end ghost mode early. Calling with false also cancels it.
        StopCoroutine("DeactiveGhostMode");
        
        if (active)
        {
            GhostMode = true;
            spriteRender.color = new Color(spriteRender.color.r, spriteRender.color.g, spriteRender.color.b, 0.65f);
            StartCoroutine("DeactiveGhostMode", time);
        }
        else
        {
            GhostMode = false;
            spriteRender.color = new Color(spriteRender.color.r, spriteRender.color.g, spriteRender.color.b, 1);
        }
    }

    /// <summary>
    /// After the given time, the sprite blinks between opaque and 0.65 alpha over six 0.2 s waits,
    /// so ghost mode lasts time plus 1.2 s. For example, a time of 3 clears GhostMode at 4.2 s,
    /// with the sprite left opaque.
    /// </summary>
    IEnumerator DeactiveGhostMode(float time)
    {
        yield return new WaitForSeconds(time);
        spriteRender.color = new Color(spriteRender.color.r, spriteRender.color.g, spriteRender.color.b, 1);
        yield return new WaitForSeconds(0.2f);
        spriteRender.color = new Color(spriteRender.color.r, spriteRender.color.g, spriteRender.color.b, 0.65f);
        yield return new WaitForSeconds(0.2f);
        spriteRender.color = new Color(spriteRender.color.r, spriteRender.color.g, spriteRender.color.b, 1);
        yield return new WaitForSeconds(0.2f);
        spriteRender.color = new Color(spriteRender.color.r, spriteRender.color.g, spriteRender.color.b, 0.65f);
        yield return new WaitForSeconds(0.2f);
        spriteRender.color = new Color(spriteRender.color.r, spriteRender.color.g, spriteRender.color.b, 1);
        yield return new WaitForSeconds(0.2f);
        spriteRender.color = new Color(spriteRender.color.r, spriteRender.color.g, spriteRender.color.b, 0.65f);
        yield return new WaitForSeconds(0.2f);
        spriteRender.color = new Color(spriteRender.color.r, spriteRender.color.g, spriteRender.color.b, 1);

        GhostMode = false;
    }

    public void SetCarControllerVariables()
    {
        // The flag keeps repeated calls from scaling again. A side speed of 0.1 becomes 6 on the
        // first call and stays 6 on later calls.
        if (!performanceCalculated)
        {
            performanceCalculated = true;

            myBrakeSpeed *= 60;
            mySideSpeed *= 60;
            forwardAcceleration *= 60;
            sideAcceleration *= 60;
        }
        
        Car_Controller.instance.mySideSpeed = mySideSpeed;
        // Forward speed is passed on unscaled, unlike the other four values.
        Car_Controller.instance.myForwardSpeed = myForwardSpeed;
        Car_Controller.instance.myBrakeSpeed = myBrakeSpeed;
        Car_Controller.instance.forwardAcceleration = forwardAcceleration;
        Car_Controller.instance.sideAcceleration = sideAcceleration;
        Car_Controller.instance.carClass = carClass;
        Car_Controller.instance.carObject = transform;
        Car_Controller.instance.carCollision = transform.GetComponent<Car_Collision>();
        Car_Controller.instance.InitCarParent();
		Car_Controller.instance.InitCarEngineSound (myEngineSound);
    }
}
