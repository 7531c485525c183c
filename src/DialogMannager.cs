/*
 * Each time the object is enabled, picks one line at random from the list that matches whether the
 * linked passenger is accessable, passes it through faConvert and shows it in the balloon text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogMannager : MonoBehaviour
{
    [TextArea]
    public string[] accessableDialogs;
    [TextArea, Space(10)]
    public string[] notAccessableDialogs;

    [Space(10)]
    public Text dialogBaloonText;
    [Space(10)]
    public Passenger_Controller_v2 myPassengerController;

    int chance;

    void OnEnable()
    {
        if (myPassengerController.accessable && accessableDialogs.Length > 0)
        {
            // Random.Range with int arguments excludes the upper bound, so chance is a valid index
            // from 0 to Length-1.
            chance = Random.Range(0, accessableDialogs.Length);
            dialogBaloonText.text = System.Collections.Fa.faConvert(accessableDialogs[chance]);
        }
        else
        {
            // Also reached when the passenger is accessable but that list is empty; if both lists
            // are empty the balloon keeps its previous text.
            if (notAccessableDialogs.Length > 0)
            {
                chance = Random.Range(0, notAccessableDialogs.Length);
                dialogBaloonText.text = System.Collections.Fa.faConvert(notAccessableDialogs[chance]);
            }
        }
    }
}
