/*
 * Moves a lane's container along its local up axis at a signed speed while switched on. SetSpeed
 * records the normal speed, which SetSlowMotion scales (e.g. -3 with scale 0.5 gives -1.5) or
 * restores.
 */
using UnityEngine;

public class StreetLineEngine : MonoBehaviour {

	private Vector3 myStartPos;

	private float moveSpeed;

	private float normalSpeed;

	private bool engineIsOn;
	
	void Start(){

		myStartPos = transform.localPosition;

	}

	void Update () {
		
		if (engineIsOn)
			transform.Translate(Vector2.up * moveSpeed * Time.deltaTime, Space.Self);

	}

	public void SetSpeed(float value){
	
		moveSpeed = value;

		normalSpeed = moveSpeed; 

	}

	public void ActiveEngine(bool active){

		engineIsOn = active;
	
	}

	public void Reset(){
	
		transform.localPosition = myStartPos;
	
	}

	public void SetSlowMotion(bool active){
	
		if (active)
			moveSpeed = normalSpeed * ExtraPowers.instance.slowMotion_speedScale;
		
		else
			moveSpeed = normalSpeed;
	
	}

}
