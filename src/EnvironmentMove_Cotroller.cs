/*
 * Scrolls this object left at the shared world speed. When linked to a previous part, it also
 * holds the object at the offset it had from that part at Start.
 */
using UnityEngine;

public class EnvironmentMove_Cotroller : MonoBehaviour
{
    [HideInInspector]
    public bool move = true;

    public Transform previousPart;

    float difX, difY;
    float normalDis, nowDis;

    void Start()
    {
        move = true;

        if (previousPart != null)
        {
            difX = transform.position.x - previousPart.position.x;
            difY = transform.position.y - previousPart.position.y;

            normalDis = (transform.position - previousPart.position).sqrMagnitude;
        }       
    }

    void LateUpdate()
    {
        if (move)
        {
            //Move the environment towards left
            transform.Translate(-Vector2.right * WorldSpeed_Controller.currentWorldSpeed * Time.deltaTime, Space.World);
        }

        if (previousPart != null)
        {
            nowDis = (transform.position - previousPart.position).sqrMagnitude;

            // These are squared distances. Only drifting farther apart than at Start, beyond a
            // small tolerance, triggers the snap back, and the snap forces z to 0.
            if (nowDis > normalDis + 0.001F)
            {
                transform.position = new Vector3(previousPart.position.x + difX, previousPart.position.y + difY, 0);
            }
        }
    }
}
