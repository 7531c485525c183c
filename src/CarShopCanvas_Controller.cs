/*
 * Opens and closes the car shop canvas, remembering which canvas opened it so the back button can
 * return there.
 */
using UnityEngine;

public class CarShopCanvas_Controller : MonoBehaviour
{
	 public static CarShopCanvas_Controller instance;

    public GameObject carShopCanvas;
    public GameObject prevoiusMenu;

    private void Awake()
	{
		instance = this;
	}

    public void ShowCarShopCanvas(bool show, GameObject currentCanvas)
    {
        prevoiusMenu = currentCanvas;
        carShopCanvas.SetActive(show);
    }

    public void BackButton(bool backToGame)
    {
        carShopCanvas.SetActive(false);

        // The return target is chosen by the remembered object's name; any other name just closes
        // the shop, and from the game-over screen backToGame restarts play instead of reshowing
        // that screen.
        if (prevoiusMenu.name == "MenuCanvas")
        {
            MenuCanvas_Controller.instance.ShowMenuCanvas(true);
        }
        else if (prevoiusMenu.name == "GameOverCanvas")
        {
            if (backToGame)
            {
                GameController.instance.GoForPlayGame();
            }
            else
            {
                GameOverPage_Controller.instance.ShowGameOverCanvas(true);
            }
        }
    }
    
}
