/*
 * Shows or hides the menu canvas. OpenCarShopMenu hides it and hands it to
 * CarShopCanvas_Controller while showing the car shop.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuCanvas_Controller : MonoBehaviour {

	public static MenuCanvas_Controller instance;

	public GameObject menuCanvas;

	public void ShowMenuCanvas(bool active){
		menuCanvas.SetActive (active);
	}

	void Awake(){
		instance = this;
	}

	public void OpenCarShopMenu(){
		menuCanvas.SetActive (false);
		CarShopCanvas_Controller.instance.ShowCarShopCanvas (true , menuCanvas);
	}

}
