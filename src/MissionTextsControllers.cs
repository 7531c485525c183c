/*
 * Fills a UI text with the current mission text from Mission_Controller, either for its own
 * MissionNumber or for one passed in.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionTextsControllers : MonoBehaviour
{
    public MissionNumber myNumber;
    public Text myText;

    public void GetMyText()
    {
        myText.text = Mission_Controller.instance.GetCurrentMissionText(myNumber);
    }

    public void GetMyText(MissionNumber mNumber)
    {
        myText.text = Mission_Controller.instance.GetCurrentMissionText(mNumber);
    }
}
