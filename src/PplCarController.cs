/*
 * Drives a standalone traffic car along its local up axis and sends it back to spawnPoint after it
 * passes endPathPoint. Movement halts while the child collision reports an accident. ResetCar
 * restores the start position and the child's state, which lets the car move again.
 */
using UnityEngine;

public class PplCarController : MonoBehaviour {
	
    [Space(7)]
	public Transform spawnPoint;
	public Transform endPathPoint;

	[Space(7)]
	public PplCarCollision ChildCarCollision;

	public MoveDirection moveDirection = MoveDirection.ToDown;     

	[Space(7)]
	public float moveSpeed;
	private float _moveSpeed;
	private float tempMoveSpeed;

	private Vector3 startPos;

	void Start(){
	
		startPos = transform.localPosition;

		if (moveDirection == MoveDirection.ToDown)
			moveSpeed = -Mathf.Abs(moveSpeed);
		
		else
			moveSpeed = Mathf.Abs(moveSpeed);

		_moveSpeed = moveSpeed;

	}
	
	void Update () {

		if (!ChildCarCollision.accident){

			if (moveDirection == MoveDirection.ToDown){
			
				if (transform.position.x >= endPathPoint.position.x){
				
					if (transform.position.y <= endPathPoint.position.y){
					
						Respawn();
					
					}
				
				}
			
			}else{

				if (transform.position.x <= endPathPoint.position.x){
				
					if (transform.position.y >= endPathPoint.position.y){
					
						Respawn();
					
					}
				
				}

			}

			transform.Translate(Vector2.up * moveSpeed * Time.deltaTime, Space.Self);

		}

	}

	void Respawn(){

		transform.position = spawnPoint.position;

	}

	public void ResetCar(){

		transform.localPosition = startPos;

		ChildCarCollision.ResetCollisionControllerStuff();

	}

}
