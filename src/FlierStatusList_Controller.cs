using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FlierStatusList_Controller : MonoBehaviour
{
	//	 Instance.
	public static FlierStatusList_Controller instance;

	/// <summary>
	/// Built once when the component is created.
	/// </summary>
	private string getFlierStatusListLink = InitializeOnline.baseUrl + "Onlinematch/Status";

	private void Awake(){

		instance = this;
	}

	public void GetFlierStatusList(){
		
		// Shown before the request. It is hidden again only on success, because on failure the
		// online page is closed instead.
		FliersStatus_UI.instance.ActiveLoadingPanel (true);

		// Stops an earlier request, so a slower, stale response cannot fill the list after this
		// one.
		StopAllCoroutines ();
		StartCoroutine ("cGetFlierStatusList");
	}
	

	//	 Get flier status list from the server.
	IEnumerator cGetFlierStatusList(){
		
		//Create a new form to use to send to the server.
		WWWForm form = new WWWForm ();

		//Put your parameters on the form.
		form.AddField("player_id", InitializeOnline.Instance.data.return_values.player_id);


		//Make a WWW object to get your data.
		WWW flierStatusListRequest = new WWW(getFlierStatusListLink, form);
		// The loop below reads rows[i] for each object made, so MakeFlierStatusObjects must not
		// return more objects than rows. Rows are applied from last to first.
		yield return flierStatusListRequest;

		//Check for a successful connection to the server.
		if(flierStatusListRequest.error == null){

			//Take your json text response.
			string recieveData = flierStatusListRequest.text;

			//Parse that json response to a file we made with a special script to get the json data.
			FlierStatusArray flierStatusResponse = JsonUtility.FromJson <FlierStatusArray>(recieveData);

			//Make your flier status objects.
			var flierStatusObjects = FliersStatus_UI.instance.MakeFlierStatusObjects(flierStatusResponse.rows.Length);

			//Loop foreatch subject that we got from the response and fill thiers dcripction.
			for(int i = flierStatusObjects.Count - 1; i >= 0; i--){

				//Get the flier controller foreatch object.
				var flierStatusObject_Controller = flierStatusObjects[i].GetComponent<FlierStatusObject_Controller>();

				//Call Init function in flier controller to fill the flier description.
				flierStatusObject_Controller.Init((FlierStatus)flierStatusResponse.rows[i].intStatus, flierStatusResponse.rows[i].status,flierStatusResponse.rows[i].creatorName , flierStatusResponse.rows[i].creatorScore ,flierStatusResponse.rows[i].opponentName ,flierStatusResponse.rows[i].opponentScore);
			}

			FliersStatus_UI.instance.ActiveLoadingPanel (false);
		}else{
			//show the connection error dialog.
			DialogBoxController.instance.ShowNoNetMessage ();
			MenuCanvasController.instance.CloseOnlinePage ();
		}
	}
}
