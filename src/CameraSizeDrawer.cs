/*
 * Draws a cyan rectangle in the scene view that matches the main camera's orthographic view,
 * centred on this object's position.
 */
using UnityEngine;

public class CameraSizeDrawer : MonoBehaviour {

    public float width = 10;
    public float height = 6;
    float halfWidth;
    float halfHeight;

    Vector3 topLeftCorner;
    Vector3 topRightCorner;
    Vector3 bottomRightCorner;
    Vector3 bottomLeftCorner;

    void OnDrawGizmos()
    {
        Gizmos.color = Color.cyan;
        halfHeight = Camera.main.orthographicSize;
        // Half the height is the orthographic size, and half the width scales it by the aspect
        // ratio. For example, size 5 at 16:9 gives a half width of about 8.89.
        halfWidth = Camera.main.orthographicSize * Camera.main.aspect;

        //Corners of the screen in world space
        topLeftCorner = new Vector3(transform.position.x - halfWidth, transform.position.y + halfHeight, transform.position.z);
        topRightCorner = new Vector3(transform.position.x + halfWidth, transform.position.y + halfHeight, transform.position.z);
        bottomLeftCorner = new Vector3(transform.position.x - halfWidth, transform.position.y - halfHeight, transform.position.z);
        bottomRightCorner = new Vector3(transform.position.x + halfWidth, transform.position.y - halfHeight, transform.position.z);

        //Draw the border lines in scene view
        Gizmos.DrawLine(topRightCorner, topLeftCorner);
        // The four lines go around the rectangle, each one starting where the last ended.
        Gizmos.DrawLine(topLeftCorner, bottomLeftCorner);
        Gizmos.DrawLine(bottomLeftCorner, bottomRightCorner);
        Gizmos.DrawLine(bottomRightCorner, topRightCorner);
    }
}
