/*
 * Sends a chosen player name to the server and applies it when accepted. A name arrives from the
 * panel's Enter key or confirm button, or from a direct SetName call. SetName starts cSetName,
 * which posts the name with the player id. On acceptance it stores the name, bumps a persisted
 * change counter, closes the panel and runs the optional callback; on rejection it shows the
 * server's error text. While waiting, a 15-second wait message is shown with StopSetName as its
 * handler, which abandons the request and shows a connection error.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Reply shape read by JsonUtility: error_bool false means the name was accepted.
/// </summary>
public class SetNameJson
{
    public bool error_bool;
    public string error_text = string.Empty;
}

public class SetPlayerName : MonoBehaviour
{
    /// <summary>
    /// Holds the name being sent; cSetName reads it again after the request returns.
    /// </summary>
    public static string playerName = string.Empty;

    public static SetPlayerName instance;
    string checkNameLink = InitializeOnline.baseUrl + "set_name";

    /// <summary>
    /// Loaded from PlayerPrefs in Awake and saved after each accepted name.
    /// </summary>
    public static int changeNameCounter;

    public GameObject getNamePanel;

    [Space(8)]
    public Text errorText;
    public string emptyFieldError;

    [Space(8)]
    public InputField nameInputField;
    public Text nameText;

    [Space(8)]
    public Button confirmButton;
    public Button closePanelButton;

    /// <summary>
    /// Runs after an accepted name; cleared or replaced whenever the panel is opened through
    /// ActiveInputNamePanel.
    /// </summary>
    UnityAction funcAfterSetName;

    private void Awake()
    {
        instance = this;
        changeNameCounter = PlayerPrefs.GetInt("changeNameCounter", 0);
    }

    private void Start()
    {
        nameInputField.onEndEdit.AddListener(EndInputFieldEdit);
        confirmButton.onClick.AddListener(ConfirmInputField);
        closePanelButton.onClick.AddListener(CloseInputNamePanel);
    }

    public void ActiveClosePanelButton(bool active)
    {
        closePanelButton.gameObject.SetActive(active);
    }

    public void CloseInputNamePanel()
    {
        ActiveClosePanelButton(false);
        ActiveInputNamePanel(false);
    }

    public void ActiveInputNamePanel(bool active)
    {
        getNamePanel.SetActive(active);
        nameInputField.text = string.Empty;

        funcAfterSetName = null;
    }

    public void ActiveInputNamePanel(bool active, UnityAction func)
    {
        getNamePanel.SetActive(active);
        nameInputField.text = string.Empty;
        funcAfterSetName = func;
    }

    public void EndInputFieldEdit(string inputFieldText)
    {
        // onEndEdit also fires when the field merely loses focus; this check submits only when
        // Return or keypad Enter was pressed that frame.
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (!string.IsNullOrEmpty(nameInputField.text))
            {
                SetName(nameInputField.text);

                // Clears any StopSetName still pending by Invoke on this component before the wait
                // message is shown again.
                CancelInvoke("StopSetName");
                DialogBoxController.instance.ShowWaitMessage(15, StopSetName);
            }
            else
            {
                errorText.text = emptyFieldError.faConvert();
            }
        }
    }

    public void ConfirmInputField()
    {
        if (!string.IsNullOrEmpty(nameInputField.text))
        {
            SetName(nameInputField.text);

            CancelInvoke("StopSetName");
            DialogBoxController.instance.ShowWaitMessage(15, StopSetName);
        }
        else
        {
            errorText.text = emptyFieldError.faConvert();
        }
    }

    /// <summary>
    /// Keeps whatever callback the panel was opened with.
    /// </summary>
    public void SetName(string nameText)
    {
        playerName = nameText;
        StopAllCoroutines();
        StartCoroutine("cSetName");
    }

    public void SetName(string nameText, UnityAction _afterSetNameFunc)
    {
        playerName = nameText;
        funcAfterSetName = _afterSetNameFunc;

        StopAllCoroutines();
        StartCoroutine("cSetName");
    }

    /// <summary>
    /// Stopping the coroutine means a late reply cannot apply the name after the error is shown.
    /// </summary>
    public void StopSetName()
    {
        StopAllCoroutines();
        DialogBoxController.instance.ShowConnectionErrorMessage();
    }

    IEnumerator cSetName()
    {
        WWWForm form = new WWWForm();
        form.AddField("name", playerName);
        form.AddField("player_id", InitializeOnline.Instance.data.return_values.player_id);
        WWW checkNameRequest = new WWW(checkNameLink, form);
        yield return checkNameRequest;
        if (checkNameRequest.error == null)
        {
            string textFromServer = checkNameRequest.text;
            SetNameJson setNameJson = JsonUtility.FromJson<SetNameJson>(textFromServer);
            // On success, the name is written into InitializeOnline's data before it is saved and
            // shown in the driver's name field.
            if(setNameJson.error_bool == false)
            {
                InitializeOnline.Instance.data.return_values.name = playerName;
                SaveLoad_Controller.instance.SavePlayerName();
                DriverDenSetName.instance.SetNameTextField(playerName);

                changeNameCounter++;
                PlayerPrefs.SetInt("changeNameCounter", changeNameCounter);

                // Checked before the panel is hidden below, so the registration event is sent only
                // when the name came through the panel.
                if (getNamePanel.activeSelf)
                {
                    Analytics.CustomEvent("RegisteringPlayer", new System.Collections.Generic.Dictionary<string, object>
                    {
                        {"PlayerRegistered", "SuccesfullRegister"}
                    });
                }
                
                getNamePanel.SetActive(false);
                DialogBoxController.instance.CloseDialogBox();
                if(funcAfterSetName != null)
                {
                    funcAfterSetName();
                }
            }
            else
            {
                DialogBoxController.instance.CloseDialogBox();
                errorText.text = setNameJson.error_text.faConvert();
            }

        }
        else
        {
            DialogBoxController.instance.ShowNoNetMessage();
        }
        // Cancels every Invoke on this component, including a pending StopSetName, once any reply
        // has arrived.
        CancelInvoke();
    }

}
