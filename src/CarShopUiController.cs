/*
 * Drives the car shop page: it tracks the scroll snap's current page, copies that page's CarInfo
 * values into private fields, then renders name, stat bars, class and the buy/select button from
 * them. A page change triggers LoadInfo, GetCurrentPageCarInfo and SetUiFields in that order, the
 * same sequence run after a coin purchase and in FinilizeHardCarShoping. BuyOrSelectCar acts on
 * the cached fields, so they must describe the visible page when the button is pressed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class CarShopUiController : MonoBehaviour
{
	 public static CarShopUiController instance;

     public Text totalMoney; 

	[Space(7)]
    public Text carNameText;

	[Space(7)]
    public Button SelectOrBuyButton;
    public Text SelectOrBuyText;
    public string selectFaString;
    public string buyFaString;
    public string realBuyFaString;
    public string lockFaString;
    
    [Space(7)]
    public Image speedFill;
    public Image accelerationFill;
    public Image handlingFill;
    public Image brakeFill;

    [Space(7)]
	public Text classText;
    public string carClassOneText;
    public string carClassTwoText;
    public string carClassThreeText;
    public string carClassFourText;
    public string carClassFiveText;

    [Space(7)]
    public float maximumSpeed;
    public float maximumAcceleration;
    public float maximumHandling;
    public float maximumBrake;
	
	

    [Space(7)]
    public ScrollSnapRect myScrollRectSnap;

    /// <summary>
    /// Indexed by scroll page number, so the order must match the snap pages, and each entry needs
    /// a CarInfo.
    /// </summary>
    [Space(7)]
    public Transform[] cars;
	
	private CarModel carModel;
    private float speed;
    private float acceleration;
    private float handling;
    private float brake;
	private string carCost;
	private CarClass _carClass;
	private bool carBought;
	private bool realMoney;

	private int _currentPage;
	private string _carName;
    private int carRequiredLevel = 1;

    private void Awake()
    {
        instance = this;
    }

    private IEnumerator Start()
    {
        _currentPage = myScrollRectSnap.CurrentPage;
        
        // Waiting one frame gives other components' Start methods, such as CarInfo loading
        // ownership, a chance to run before the first read.
        yield return null;
        GetCurrentPageCarInfo(_currentPage);
        SetUiFields();
    }

    private void FixedUpdate()
    {
        // Page changes are polled; LoadInfo runs first so the bought flag copied next is current.
        if (_currentPage != myScrollRectSnap.CurrentPage)
        {
            _currentPage = myScrollRectSnap.CurrentPage;

            cars[_currentPage].GetComponent<CarInfo>().LoadInfo();
            GetCurrentPageCarInfo(_currentPage);
            SetUiFields();
        }
    }

    private void GetCurrentPageCarInfo(int currentCar)
    {

        _carName = Fa.faConvert(cars[currentCar].GetComponent<CarInfo>().carName);
		carModel = cars[currentCar].GetComponent<CarInfo>().carModel;
        speed = cars[currentCar].GetComponent<CarInfo>().speed;
        acceleration = cars[currentCar].GetComponent<CarInfo>().acceleration;
        handling = cars[currentCar].GetComponent<CarInfo>().handling;
        brake = cars[currentCar].GetComponent<CarInfo>().brake;
		_carClass = cars[currentCar].GetComponent<CarInfo>().carClass;
		carRequiredLevel = cars[currentCar].GetComponent<CarInfo>().requiredLvel;
        carCost = cars[currentCar].GetComponent<CarInfo>().mainCost;
		carBought = cars[currentCar].GetComponent<CarInfo>().bought;
        realMoney = cars[currentCar].GetComponent<CarInfo>().realMoney;
	}

    private void SetUiFields()
    {
        carNameText.text = _carName;

        // Each bar is the stat over its maximum, e.g. speed 5 with maximumSpeed 10 fills half;
        // maximums must be nonzero, and Unity clamps fillAmount to 0..1.
        speedFill.fillAmount = speed / maximumSpeed;
        accelerationFill.fillAmount = acceleration / maximumAcceleration;
        handlingFill.fillAmount = handling / maximumHandling;
        brakeFill.fillAmount = brake / maximumBrake;

        // A class outside these five leaves the previous page's class text in place.
        switch (_carClass)
        {
            case CarClass.One:
                classText.text = Fa.faConvert(carClassOneText);
                break;
            case CarClass.Two:
                classText.text = Fa.faConvert(carClassTwoText);
                break;
            case CarClass.Three:
                classText.text = Fa.faConvert(carClassThreeText);
                break;
            case CarClass.Four:
                classText.text = Fa.faConvert(carClassFourText);
                break;
            case CarClass.Five:
                classText.text = Fa.faConvert(carClassFiveText);
                break;
        }
		
        // Unlocked means the level is reached or the car is owned. Owned cars get the select
        // label, disabled if already selected; unowned unlocked cars get the coin or real-money
        // buy label followed by a space and the cost, e.g. "500".
        if(carRequiredLevel <= ExprienceController.PlayerLevel || carBought)
		{
			SelectOrBuyButton.interactable = true;
			if(carBought)
			{
				SelectOrBuyText.text = Fa.faConvert(selectFaString);
				
				if(PlayerProperty_Controller.selectedCar == carModel)
				{
					SelectOrBuyButton.interactable = false;
				}

			}
			else
			{
                if (!realMoney)
                {
                    SelectOrBuyText.text = Fa.faConvert(buyFaString) + " " + carCost;
                }
                else
                {
                    SelectOrBuyText.text = Fa.faConvert(realBuyFaString) + " " + carCost;
                }
			}
		}
		
		else
		{
			// Below the required level and not owned, the button is disabled and shows the lock
			// label.
			SelectOrBuyButton.interactable = false;
			SelectOrBuyText.text = Fa.faConvert(lockFaString);
		}
    }
	
    public void BuyOrSelectCar()
    {
		// Unowned cars take one of three paths: real-money cars go to the store purchase handler,
		// coin cars are bought when ConsumeMoney accepts the parsed cost, and otherwise the coin
		// shop opens.
		if(!carBought)
		{
            if (realMoney)
            {
                // Only these three models have real-money purchase calls; any other realMoney car
                // just plays the click sound.
                switch (carModel)
                {
                    case CarModel.Lamburgini_countach:
                        SoomlaBuyItems.instance.BuyLamborginiCar();
                        break;

                    case CarModel.Pegou206_sport:
                        SoomlaBuyItems.instance.BuyPegouCar();
                        break;

                    case CarModel.Nissan_gold:
                        SoomlaBuyItems.instance.BuyNissanCar();
                        break;
                }
                ButtonSounds.instance.PlayNornalButtonClick();
            }
            else if (PlayerProperty_Controller.instance.ConsumeMoney(DataHiderTool.Stringer.StringToInt(carCost)))
            {
                // Saves ownership and selection and applies the car's properties. It then reloads
                // this page's CarInfo and UI, so the button becomes a disabled select before the
                // new car spawns.
                SaveLoad_Controller.instance.SaveCar(carModel);
                SaveLoad_Controller.instance.SaveSelectedCar(carModel);
                PlayerProperty_Controller.instance.SetCarProperty(carModel);
                PlayerProperty_Controller.selectedCar = carModel;
                cars[_currentPage].GetComponent<CarInfo>().LoadInfo();
                GetCurrentPageCarInfo(_currentPage);
                SetUiFields();
                PlayerCarSpawner.instance.SpawnCar();
                MenuCanvasController.instance.RefreshTotalMoney();
                SelectOrBuyButton.interactable = false;

                ButtonSounds.instance.PlayPurchaseSound();
                if (!UITutorialCtrl.singlePlayerUiTut)
                {
                    DriverGeneralSounds.instance.PlayBuyNewCarSound();
                }

				Analytics.CustomEvent("CarShoping", new System.Collections.Generic.Dictionary<string, object>{{"CarName", carModel.ToString()}});
            }
            else
            {
                MenuCanvasController.instance.OpenCoinShop();
            }
        }
        else
        {
            // An owned car is selected, saved and spawned, and then the garage closes.
            PlayerProperty_Controller.selectedCar = carModel;
            SaveLoad_Controller.instance.SaveSelectedCar(carModel);
            PlayerCarSpawner.instance.SpawnCar();
            SelectOrBuyButton.interactable = false;
            ButtonSounds.instance.PlayNornalButtonClick();
            MenuCanvasController.instance.CloseGarage();
        }
    }

    public int GetCarPageNumber()
    {
        // Linear search for the page whose car is the selected one; falls back to page 0 when none
        // matches.
        for (int i = 0; i < cars.Length; i++)
        {
            if (PlayerProperty_Controller.selectedCar == cars[i].GetComponent<CarInfo>().carModel)
            {
                return i;
            }
        }

        return 0;
    }

    #region SoomlaHardCarShoping

    /// <summary>
    /// Same bookkeeping as the coin purchase branch, without the money refresh, sounds and
    /// analytics. It applies to whichever car is on the current page when it runs.
    /// </summary>
    public void FinilizeHardCarShoping()
    {
        SaveLoad_Controller.instance.SaveCar(carModel);
        SaveLoad_Controller.instance.SaveSelectedCar(carModel);
        PlayerProperty_Controller.instance.SetCarProperty(carModel);
        PlayerProperty_Controller.selectedCar = carModel;
        cars[_currentPage].GetComponent<CarInfo>().LoadInfo();
        GetCurrentPageCarInfo(_currentPage);
        SetUiFields();
        PlayerCarSpawner.instance.SpawnCar();
        SelectOrBuyButton.interactable = false;
    }

    #endregion
}
