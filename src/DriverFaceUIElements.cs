/*
 * Swaps the driver portraits in a dialog-box image and an exit-game image to match a chosen
 * driver; Awake stores the component in a static field so other scripts can reach it through that
 * field.
 */
using UnityEngine;
using UnityEngine.UI;
public class DriverFaceUIElements : MonoBehaviour 
{
    public static DriverFaceUIElements instance;

    public Image dialogBoxDriverFace, exitGameDriverFace;

    [Space(8)]
    public Sprite hooshang_sohbat;
    public Sprite hooshang_angry;
    public Sprite taraneh_sohbat;
    public Sprite taraneh_angry;
    public Sprite ghoolam_sohbat;
    public Sprite ghoolam_angry;

    void Awake()
    {
        instance = this;
    }

    public void SetTo(DriverName name)
    {
        // Each listed driver sets a talking sprite in the dialog box and an angry one on the exit
        // panel; any other value leaves both images as they were.
        switch (name)
        {
            case DriverName.Hooshang:
                dialogBoxDriverFace.sprite = hooshang_sohbat;
                exitGameDriverFace.sprite = hooshang_angry;
                break;
            case DriverName.Obleto:
                dialogBoxDriverFace.sprite = taraneh_sohbat;
                exitGameDriverFace.sprite = taraneh_angry;
                break;
            case DriverName.Calbenor:
                dialogBoxDriverFace.sprite = ghoolam_sohbat;
                exitGameDriverFace.sprite = ghoolam_angry;
                break;
        }
    }
                             
}
