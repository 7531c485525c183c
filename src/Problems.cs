/*
 * Shows the Inspector-edited tapsellCheckProblemDesc in DialogBoxController's message box, whose
 * OK button closes it; instance is set in Awake.
 */
using UnityEngine;

public class Problems : MonoBehaviour {

	public static Problems instance;
	[TextArea]
	public string tapsellCheckProblemDesc;



	void Awake()
    {
        instance = this;
    }

    public void ShowTapsellCheckVideoProblem()
    {
        DialogBoxController.instance.ShowCustomeMessage(tapsellCheckProblemDesc, DialogBoxController.instance.normalOkeyButtonText, DialogBoxController.instance.CloseDialogBox);
    }


}
