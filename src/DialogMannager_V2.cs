/*
 * On enable, shows one dialog for the linked passenger from the accessable or the notAccessable
 * list, and plays its voice clip if one is assigned. The index comes from the shared
 * PassengerDialogVoice_Player, which is given this passenger's name and the last valid index of
 * the chosen list. If the accessable list is empty the other list is used, and if both are empty
 * nothing changes.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Pairs one line of balloon text with an optional voice clip; serializable so arrays of it can be
/// edited in the Inspector.
/// </summary>
[System.Serializable]
public class Dialogs
{
    [TextArea]
    public string dialogText;
    public AudioClip dialogVoice;   
}

public class DialogMannager_V2 : MonoBehaviour
{
    public Dialogs[] accessableDialogs;
    [Space(10)]
    public Dialogs[] notAccessableDialogs;

    [Space(10)]
    public Text dialogBaloonText;
    [Space(10)]
    public Passenger_Controller_v2 myPassengerController;

    [HideInInspector]
    public PassengerName myName;

    int chance;

    AudioClip selectedVoice;

    void OnEnable()
    {
        if (myPassengerController.accessable && accessableDialogs.Length > 0)
        {
            chance = PassengerDialogVoice_Player.instance.GetDialogNum(myName, accessableDialogs.Length - 1);
            dialogBaloonText.text = System.Collections.Fa.faConvert(accessableDialogs[chance].dialogText);
            // A dialog without a clip still shows its text; only the voice is skipped.
            if (accessableDialogs[chance].dialogVoice != null)
            {
                selectedVoice = accessableDialogs[chance].dialogVoice;
                PassengerDialogVoice_Player.instance.PlayDialog(selectedVoice,1);
            }
        }
        else
        {
            if (notAccessableDialogs.Length > 0)
            {
                chance = PassengerDialogVoice_Player.instance.GetDialogNum(myName, notAccessableDialogs.Length - 1);
                dialogBaloonText.text = System.Collections.Fa.faConvert(notAccessableDialogs[chance].dialogText);
                if (notAccessableDialogs[chance].dialogVoice != null)
                {
                    selectedVoice = notAccessableDialogs[chance].dialogVoice;
                    PassengerDialogVoice_Player.instance.PlayDialog(selectedVoice, 1f);
                }
            }
        }
    }
}
