/*
 * Registers the player's name with a web service and reacts to its reply. A name arrives from the
 * input field, through Enter or the confirm button, or from other code through Check_Name_version.
 * Each path stores it in playerName and restarts the cCheckNameVersion coroutine. That coroutine
 * sends the device ID, the escaped name, the app version and a random number, then acts on the
 * JSON status. Two callback fields report the outcome: funcAfterCheckName receives true or false,
 * and funcAfterNameSet runs on success. The overloads that set one callback clear the other.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class PlayerName_GameVersion_Controller : MonoBehaviour
{
    public static PlayerName_GameVersion_Controller instance;

    public GameObject getNamePanel;

    [Space(8)]
    public Text errorText;
    public string emptyFieldError;

    [Space(8)]
    public InputField nameInputField;
    public Text nameText;

    [Space(8)] public Button confirmButton;

    /// <summary>
    /// Sent to the server as the requested name, then replaced by the name the server confirms on
    /// "ok".
    /// </summary>
    public static string playerName = string.Empty;

    string uID;

    [Space(8)]
    public string storeURL = string.Empty;

    string checkNameLink = "http://www.maker.example/app/set_name.php";

    private UnityEngine.Events.UnityAction funcAfterNameSet;
    private UnityEngine.Events.UnityAction<bool> funcAfterCheckName;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    IEnumerator Start()
    {
        uID = SystemInfo.deviceUniqueIdentifier;

        nameInputField.onEndEdit.AddListener(EndInputFieldEdit);
        confirmButton.onClick.AddListener(ConfirmInputField);

        // After a 0.2 second wait, the panel is hidden if InternetConnection reports no
        // connection.
        yield return new WaitForSeconds(0.2f);

        if (!InternetConnection.isConnected)
        {
            ActiveInputNamePanel(false);
        }

    }

    public void Check_Name_version(string nameText, UnityEngine.Events.UnityAction<bool> _afterCheckFunc)
    {
        PlayerName_GameVersion_Controller.playerName = nameText;
        
        this.funcAfterCheckName = _afterCheckFunc;
        this.funcAfterNameSet = null;

        // StopAllCoroutines ends any earlier request on this component, so only the newest reply
        // is handled. The coroutine is started by name, so its method name must stay as it is.
        StopAllCoroutines();
        StartCoroutine("cCheckNameVersion");

        CancelInvoke("StopCheckName");
        // Restarts a 10 second timeout. If no reply cancels it first, StopCheckName aborts the
        // request and shows the connection error.
        Invoke("StopCheckName", 10);
    }

    public void Check_Name_version(string nameText)
    {
        PlayerName_GameVersion_Controller.playerName = nameText;
        
        this.funcAfterCheckName = null;

        StopAllCoroutines();
        StartCoroutine("cCheckNameVersion");

        // Cancels any pending timeout without starting a new one. The UI callers below rely on the
        // 15 second wait dialog calling StopCheckName instead.
        CancelInvoke("StopCheckName");
    }

    public void EndInputFieldEdit(string inputFieldText)
    {

        // onEndEdit also fires when focus leaves the field, so only Enter or keypad Enter submits;
        // other endings do nothing.
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            if (!string.IsNullOrEmpty(nameInputField.text))
            {
                Check_Name_version(nameInputField.text); //set name

                DialogBoxController.instance.ShowWaitMessage(15, StopCheckName);
            }
            else
                errorText.text = Fa.faConvert(emptyFieldError);
    }

    public void ConfirmInputField()
    {
        if (!string.IsNullOrEmpty(nameInputField.text))
        {
            Check_Name_version(nameInputField.text); //set name

            DialogBoxController.instance.ShowWaitMessage(15, StopCheckName);
        }
        else
            errorText.text = Fa.faConvert(emptyFieldError);
    }


    public void StopCheckName()
    {
        StopAllCoroutines();

        DialogBoxController.instance.ShowConnectionErrorMessage();
    }

    IEnumerator cCheckNameVersion()
    {

        // The r value lies between 1 and 99998, because Unity's integer Random.Range excludes its
        // upper bound, so repeated requests get different URLs.
        WWW checkNameRequest = new WWW(checkNameLink +
            "?uID=" + uID +
            "&name=" + WWW.EscapeURL(playerName ?? string.Empty) +
            "&ver=" + GameController.appVersion +
            "&r=" + UnityEngine.Random.Range(1, 99999)
                   );

        yield return checkNameRequest;

        if (checkNameRequest.error == null)
        {
            string json = checkNameRequest.text;
            NameJSONContent content = JsonUtility.FromJson<NameJSONContent>(json);

            if (content.status == "version_error")
            {

            }
            else if (content.status == "error")
            {
                DialogBoxController.instance.CloseDialogBox();

                errorText.text = Fa.faConvert(content.error);
            }
            else if (content.status == "no_name")
            {
                // On "no_name", a caller's callback receives false; without a callback, the name
                // panel opens.
                DialogBoxController.instance.CloseDialogBox();

                if (this.funcAfterCheckName != null)
                {
                    this.funcAfterCheckName.Invoke(false);
                }
                else
                {
                    getNamePanel.SetActive(true);
                }

            }
            else if (content.status == "ok")
            {

                // The server's name wins, and it is saved only when it differs from what was sent.
                if (playerName != content.name)
                {
                    playerName = content.name;
                    SaveLoad_Controller.instance.SavePlayerName();
                }

                DialogBoxController.instance.CloseDialogBox();

                // Checked before the panel is hidden below, so the event is sent only when the
                // name came through the open panel.
                if (getNamePanel.activeSelf)
                {
                    Analytics.CustomEvent("RegisteringPlayer", new Dictionary<string, object>()
                    {
                        { "PlayerRegistered", "SuccesfullRegister"},
                    });
                }

                getNamePanel.SetActive(false);

                if (this.funcAfterNameSet != null) this.funcAfterNameSet.Invoke();
                if (this.funcAfterCheckName != null) this.funcAfterCheckName.Invoke(true);

                CancelInvoke("StopCheckName");

            }

        }
        else
        {
            DialogBoxController.instance.ShowNoNetMessage();
        }

        // With no arguments, this cancels every pending Invoke on this component, so the timeout
        // never fires after any reply, successful or not.
        CancelInvoke();
    }

    public void ActiveInputNamePanel(bool active)
    {
        this.getNamePanel.SetActive(active);
        this.funcAfterNameSet = null;
    }

    public void ActiveInputNamePanel(bool active, UnityEngine.Events.UnityAction func)
    {
        this.getNamePanel.SetActive(active);
        this.funcAfterCheckName = null;

        this.funcAfterNameSet = func;
    }

    public void GoForUpdateGame()
    {
        DialogBoxController.instance.CloseDialogBox();
        Application.OpenURL(storeURL);
    }

    public void LaterUpdateGame()
    {
        DialogBoxController.instance.CloseDialogBox();
    }
}
