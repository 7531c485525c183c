/*
 * Runs the driver selection screen. It follows the page shown by a snapping scroll view, reads the
 * matching entry in drivers through its DriverInfo component, and fills the name label and a
 * select-or-buy button. Buying spends money through PlayerProperty_Controller, saves and selects
 * the driver, and sends an analytics event; selecting a driver already bought only saves the
 * choice. It also runs the rename flow: a connection check behind the wait panel, then either a
 * free rename or, after enough renames, a paid one confirmed through DialogBoxController.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using ArabicSupport;
using DataHiderTool;

public class DriverDenUiController : MonoBehaviour
{
    public static DriverDenUiController instance;

    [Space(7)]
    public UnityEngine.UI.Text driverNameText;
    [Space(7)]
    public UnityEngine.UI.Button SelectOrBuyButton;
    public UnityEngine.UI.Text SelectOrBuyText;
    public string selectFaString;
    public string buyFaString;
    [Space(7)]
    public ScrollSnapRect_Driver myScrollRectSnap;
    [Space(7)]
    public Transform[] drivers;
    [Space(15)]
    public UnityEngine.UI.Button changeNameButton;

    [Space(7), TextArea]
    public string changeNameCostDescText;
    [TextArea, Space(4)]
    public string successfulChangeNameText;
    public string changeNameCostText;
    public string cancelChangeNameText;
    [Space(7)]
    public string changeNameCost;

    private DriverName driverModel;
    private string driverCost;
    private bool driverBought;
    private string _driverName;
    private int _currentPage;

    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Reads the starting page, waits one frame, then loads that driver's fields and draws the UI.
    /// </summary>
    IEnumerator Start ()
    {
       
        changeNameButton.onClick.AddListener(GoForChangeName);

        _currentPage = myScrollRectSnap.CurrentPage;
        yield return null;
        GetCurrentPageDriverInfo(_currentPage);
        SetUiFields();

       
    }
    /// <summary>
    /// Polls the scroll view on each physics step and does work only when the page index changes;
    /// LoadInfo then refreshes that driver before its fields are copied.
    /// </summary>
    void FixedUpdate()
    {
        if(_currentPage != myScrollRectSnap.CurrentPage)
        {
            _currentPage = myScrollRectSnap.CurrentPage;
            drivers[_currentPage].GetComponent<DriverInfo>().LoadInfo();
            GetCurrentPageDriverInfo(_currentPage);
            SetUiFields();
        }
    }
    void GetCurrentPageDriverInfo(int currentDriver)
    {
        _driverName = drivers[currentDriver].GetComponent<DriverInfo>().driverName.faConvert();
        driverModel = drivers[currentDriver].GetComponent<DriverInfo>().driverModel;
        driverCost = drivers[currentDriver].GetComponent<DriverInfo>().driverCost;
        driverBought = drivers[currentDriver].GetComponent<DriverInfo>().bought;

    }
    /// <summary>
    /// The button is re-enabled every time and disabled only for a bought driver that is already
    /// selected. A driver not yet bought shows the buy label followed by its cost string.
    /// </summary>
    void SetUiFields()
    {
        driverNameText.text = _driverName;
        SelectOrBuyButton.interactable = true;
        if (driverBought)
        {
            SelectOrBuyText.text = selectFaString.faConvert();
            if(PlayerProperty_Controller.selectedDriver == driverModel)
            SelectOrBuyButton.interactable = false;
        }
        else
        {
            SelectOrBuyText.text = buyFaString.faConvert() + " " + driverCost;
        }
    }
    /// <summary>
    /// For a driver not yet bought, it tries to spend driverCost. On success the driver is shown,
    /// saved, unlocked and selected, the page is rebuilt and the button is disabled; if
    /// ConsumeMoney refuses, the coin shop opens instead. For a bought driver, only the selection
    /// is applied and saved.
    /// </summary>
    public void BuyOrSelectDriver()
    {
        if (!driverBought)
        {
            if(PlayerProperty_Controller.instance.ConsumeMoney(DataHiderTool.Stringer.StringToInt(driverCost)))
            {
                DriverFaceUIElements.instance.SetTo(driverModel);
                SaveLoad_Controller.instance.SaveDriver(driverModel);
                SaveLoad_Controller.instance.SaveSelectedDriver(driverModel);
                PlayerProperty_Controller.instance.SetUnlockDriver(driverModel);
                PlayerProperty_Controller.selectedDriver = driverModel;
                // Reloads this page's info after the unlock and selection calls, then rebuilds the
                // UI fields from it.
                drivers[_currentPage].GetComponent<DriverInfo>().LoadInfo();
                GetCurrentPageDriverInfo(_currentPage);
                SetUiFields();
                MenuCanvasController.instance.RefreshTotalMoney();
                SelectOrBuyButton.interactable = false;
                ButtonSounds.instance.PlayPurchaseSound();
                
               UnityEngine.Analytics.Analytics.CustomEvent("DriverShoping", new Dictionary<string, object>()
            {{ "DriverName", driverModel.ToString() } });

            }
            else
            {
                MenuCanvasController.instance.OpenCoinShop();
            }
        }
        else
        {
            DriverFaceUIElements.instance.SetTo(driverModel);
            PlayerProperty_Controller.selectedDriver = driverModel;
            SaveLoad_Controller.instance.SaveSelectedDriver(driverModel);
            SelectOrBuyButton.interactable = false;
            ButtonSounds.instance.PlayNornalButtonClick();
        }
    }
    /// <summary>
    /// Linear search for the selected driver's page; returns 0 when none matches, so the first page
    /// is the fallback.
    /// </summary>
    public int GetDriverPageNumber()
    {
        for (int i = 0; i < drivers.Length; i++)
        {
            if ( PlayerProperty_Controller.selectedDriver ==  drivers[i].GetComponent<DriverInfo>().driverModel)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// The untimed wait panel stays up until AfterCheckNetConnection closes or replaces it.
    /// </summary>
    public void GoForChangeName()
    {
        DialogBoxController.instance.ShowWaitMessage();
        InternetConnection.Instance.CheckConnection(AfterCheckNetConnection, 10);
    }
    public void AfterCheckNetConnection(bool isConnect)
    {
        if(isConnect)
        {
            DialogBoxController.instance.CloseDialogBox();
            TryOpenGetNamePanel();
        } else
        {
            DialogBoxController.instance.ShowNoNetMessage();
        }
       
    }
    public void TryOpenGetNamePanel()
    {
      
        // Counter values up to 2 give a free rename. From 3 on, the user must confirm paying
        // changeNameCost, and cancel just closes the dialog.
        if(SetPlayerName.changeNameCounter > 2)
        {
            DialogBoxController.instance.ShowCustomeMessage(changeNameCostDescText, cancelChangeNameText, changeNameCostText, PayToChangeName, DialogBoxController.instance.CloseDialogBox);
            
        }
        else
        {
            SetPlayerName.instance.ActiveInputNamePanel(true, ShowChangeNameSuccessMessage);
            SetPlayerName.instance.ActiveClosePanelButton(true);
        }
    }
    public void PayToChangeName()
    {
        DialogBoxController.instance.CloseDialogBox();
        // changeNameCost must be an integer string, or int.Parse throws. The dialog is already
        // closed, so a failed payment goes straight to the coin shop.
        if(PlayerProperty_Controller.instance.ConsumeMoney(int.Parse(changeNameCost)))
        {
            MenuCanvasController.instance.RefreshTotalMoney();
            SetPlayerName.instance.ActiveInputNamePanel(true, ShowChangeNameSuccessMessage);
            SetPlayerName.instance.ActiveClosePanelButton(true);
        }
        else
        {
            MenuCanvasController.instance.OpenCoinShop();
        }
    }
    /// <summary>
    /// Passed to SetPlayerName as the callback of the name input panel in both the free and the
    /// paid path.
    /// </summary>
    public void ShowChangeNameSuccessMessage()
    {
       DialogBoxController.instance.ShowCustomeMessage(successfulChangeNameText, DialogBoxController.instance.normalOkeyButtonText,  DialogBoxController.instance.CloseDialogBox);
        
    }
}
