/*
 * Looks up a player by name. Pressing Enter in the input field or the search button calls
 * SearchName, which shows a 15 second wait dialog and restarts cSearchName. The coroutine posts
 * the name and reads a status reply: "ok" closes the dialog and opens the versus panel for the
 * returned uID, "not_found" shows the configured message, and a request error shows the no-network
 * dialog. StopSearchFriend is handed to the wait dialog; it cancels the request and shows the
 * connection error.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SearchNameClass {
	public string uID;
	public string status;
}

public class SearchFirend : MonoBehaviour {

	public static SearchFirend instance;

	public InputField searchNameInputField;
	public Button searchButton;

	[Space(10)]
	public string notFoundMessageText;
	public string notFoundOkButtonText;

	string inputName;

	private string otherPlayerUid;

	private string searchLink = InitializeOnline.baseUrl + "Search";


	void Awake(){
		instance = this;
	}

	void Start(){
		searchNameInputField.onEndEdit.AddListener (InputFieldEndEdit);
		searchButton.onClick.AddListener (SearchButtonClick);
	}

	public void SearchName(string name){

		DialogBoxController.instance.ShowWaitMessage(15f , StopSearchFriend);
		
		inputName = name;

		StopAllCoroutines();
		StartCoroutine("cSearchName");
	}

	public void StopSearchFriend(){
		StopAllCoroutines();
		DialogBoxController.instance.ShowConnectionErrorMessage ();
	}

	IEnumerator cSearchName(){
		
		//Create a new form to use to send to the server.
		WWWForm form = new WWWForm ();

		//Put your parameters on the form.
		form.AddField ("name", inputName);

		//Make a request object to get data.
		WWW searchRequest = new WWW(searchLink , form);
		yield return searchRequest;

		//Check for a successful connection to the server.
		if (searchRequest.error == null) {

			string recieveData = searchRequest.text;

			SearchNameClass searchResponse = JsonUtility.FromJson <SearchNameClass>(recieveData);

			// A status other than "ok" or "not_found" changes no dialog.
			if (searchResponse.status == "ok") {
				DialogBoxController.instance.CloseDialogBox ();
				GetVersusData.instance.GetVersusPanelData_OpenPanel (searchResponse.uID);

			} else if (searchResponse.status == "not_found") {
				DialogBoxController.instance.ShowCustomeMessage (notFoundMessageText, notFoundOkButtonText, DialogBoxController.instance.CloseDialogBox);
			}
		} else {
			//show the connection error dialog.
			DialogBoxController.instance.ShowNoNetMessage ();
		}
	}

	private void InputFieldEndEdit(string inputText){
		// onEndEdit also fires when the field loses focus, so this key check limits searching to
		// Return or keypad Enter. Unlike the button path, an empty text is not filtered out here.
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)){
			SearchName (inputText);
			searchNameInputField.text = string.Empty;
		}
	}

	private void SearchButtonClick(){
		if (string.IsNullOrEmpty (searchNameInputField.text) == false) {
			SearchName (searchNameInputField.text);
			searchNameInputField.text = string.Empty;
		}
	}
}
