/*
 * Fills three mission labels by calling GetMyText on each label's MissionTextsControllers with
 * mission number One, Two and Three respectively.
 */
using UnityEngine;

public class CityMissionController : MonoBehaviour {
    public Transform missionTextOne;
    public Transform missionTextTwo;
    public Transform missionTextThree;

    public void SetMissionsText() {
        missionTextOne.GetComponent<MissionTextsControllers>().GetMyText(MissionNumber.One);
        missionTextTwo.GetComponent<MissionTextsControllers>().GetMyText(MissionNumber.Two);
        missionTextThree.GetComponent<MissionTextsControllers>().GetMyText(MissionNumber.Three);
    }
}
