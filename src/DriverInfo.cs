/*
 * Holds a driver's shop data and, on Start, works out whether it is owned: preBought drivers count
 * as owned, and others ask PlayerProperty_Controller whether that driver model is unlocked.
 */
using UnityEngine;
public class DriverInfo : MonoBehaviour
{
    public DriverName driverModel;
    [Space(7)]
    public bool bought = false, preBought = false;
    [Space(7)]
    public string driverName = string.Empty;
    public string driverCost = "5000";

    void Start()
    {
        LoadInfo();   
    }

    public void LoadInfo()
    {
        if (!preBought)
        {
            bought = PlayerProperty_Controller.instance.CheckUnlockDriver(driverModel);
        }
        else
        {
            bought = true;
        }
    }

}
