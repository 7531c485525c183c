/*
 * Holds one static scroll speed, starting at zero, which EnvironmentMove_Cotroller multiplies by
 * frame time.
 */
using UnityEngine;

public class WorldSpeed_Controller : MonoBehaviour
{
    public static float currentWorldSpeed = 0;
}
