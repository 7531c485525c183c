/*
 * Holds one shop car's stats, price, level requirement and ownership, and keeps its tile image and
 * overlay label in step; the shop controller reads these fields for the car on the current page
 * and calls LoadInfo to refresh ownership.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarInfo : MonoBehaviour
{
	public CarClass carClass;

	public CarModel carModel = CarModel.Renault5_ref;

	[Space(7)]
	public string carName;
	[Space(7)]
	public float speed = 5;
	public float acceleration = 0.02f;
	public float handling = 0.005f;
	public float brake = 0.07f;

	[Space(7)]
	public Image carImage;
	public Text onCarText;

	[Space(7)]
	public bool bought;
	public bool preBought;
    public bool realMoney;
	[Space(7)]
	public int cost = 500;
	public int requiredLvel = 1;
	[Space(7)]
	public string requireLevelText;

	[HideInInspector]
	public string mainCost;

	private void Awake()
	{
		// Caches cost as a string once; the shop reads mainCost, so changes to cost after Awake
		// are not shown.
		mainCost = cost.ToString();
	}

	private void Start()
	{
		LoadInfo();
		if (requiredLvel <= ExprienceController.PlayerLevel || bought)
		{
			onCarText.text = string.Empty;
		}

		else
		{
			// Shows the required level before the text, e.g. level 3 gives "3 " followed by the
			// converted text.
			onCarText.text = requiredLvel + " " + Fa.faConvert(requireLevelText);
		}
	}

	public void LoadInfo()
	{
		// A preBought car counts as owned without asking the player property controller.
		if (!preBought)
		{
			bought = PlayerProperty_Controller.instance.CheckUnlockCar(carModel);
		}
		else
		{
			bought = true;
		}

		if (bought)
		{
			carImage.color = Color.white;
			onCarText.text = string.Empty;
		}
	}

	private void OnEnable()
	{
		if (requiredLvel <= ExprienceController.PlayerLevel || bought)
		{
			onCarText.text = string.Empty;
		}
		else
		{
			onCarText.text = requiredLvel + " " + Fa.faConvert(requireLevelText);
		}
	}
}
