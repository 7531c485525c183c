using UnityEngine;
using System.Collections;
using Soldarix.Encryption;

[System.Serializable]
public class FlierData{
	public string matchID;
	public string name;
	public string level;
	public string scoreRange;
	public string exactScore;
	public string coin_amount;
	public string exp_amount;
	public int carID;
	public int random_seed;
}

[System.Serializable]
public class FlierDataArray{
	public FlierData[] rows;
}

public class FliersList_Controller : MonoBehaviour 
{
	//	 Instance.
	public static FliersList_Controller instance;

	/// <summary>
	/// Chosen per request. For a type other than Public or Friends, the last used link stays (null
	/// before the first request).
	/// </summary>
	private string getFlierListLink;
	private string getPublicFlierListLink = InitializeOnline.baseUrl + "Onlinematch/Publiclist";
	private string getFriendFlierListLink = InitializeOnline.baseUrl + "Onlinematch/Friendlist";

	private string myId;
	private string myLevel;


	//	 Setup instance
	private void Awake(){

		instance = this;
	}


	//	 Get public flier list.
	public void GetPublicFlierList(){
		
		FliersList_UI.instance.ActiveLoadingPanel (true);

		StopAllCoroutines ();
		// The single string-based coroutine argument is how the list type reaches cGetFlierList.
		StartCoroutine ("cGetFlierList" , FlierListType.Public);
	}


	//	 Get friends list.
	public void GetFriendsFlierList(){

		FliersList_UI.instance.ActiveLoadingPanel (true);

		StopAllCoroutines ();
		StartCoroutine ("cGetFlierList" , FlierListType.Friends);
	}

	//	 Get Flier list.
	IEnumerator cGetFlierList(FlierListType type){
		
		//get the player level and id.
		myLevel = ExprienceController.PlayerLevel.ToString ();
		// Read when the request starts, so level and id reflect that moment, not when the player
		// opened the list.
		myId = InitializeOnline.Instance.data.return_values.player_id.ToString ();

		//Settinng link.
		if (type == FlierListType.Public)
			getFlierListLink = getPublicFlierListLink;
		else if (type == FlierListType.Friends)
			getFlierListLink = getFriendFlierListLink;

		//Create a new form to use to send to the server.
		WWWForm form = new WWWForm ();

		//Put your parameters on the form.
		form.AddField ("player_id", myId);
		form.AddField ("player_level", myLevel);

		//Make a WWW object to get your data.
		WWW getFlierRequest = new WWW(getFlierListLink , form);
		// Afterwards, each object i gets row i, so there must be no more objects than rows. Only
		// exactScore passes through SoldarixEncryption.Decrypt; every other field goes on as
		// received.
		yield return getFlierRequest;

		//Check for a successful connection to the server.
		if(getFlierRequest.error == null){

			//Take your json text response.
			string recieveData = getFlierRequest.text;

			//Parse that json response to a file we made with a special script to get the json data.
			FlierDataArray flierResponse = JsonUtility.FromJson <FlierDataArray>(recieveData);

			//Make your flier objects.
			var flierObjects = FliersList_UI.instance.MakeFlierObjects(flierResponse.rows.Length);

			//Loop foreatch Flier that we got from the response and fill theirs dcripctions.
			for(int i = 0; i < flierObjects.Count ; i++){
				
				//Get the flier controller foreatch object.
				var flierObjectController = flierObjects[i].GetComponent<FlierObject_Controller>();

				//Call Initialize function in flier controller to fill the flier description.
				flierObjectController.Initialize(flierResponse.rows[i].matchID , flierResponse.rows[i].name , flierResponse.rows[i].level , flierResponse.rows[i].scoreRange , SoldarixEncryption.Decrypt(flierResponse.rows[i].exactScore , 5) , flierResponse.rows[i].coin_amount , flierResponse.rows[i].exp_amount , flierResponse.rows[i].carID ,flierResponse.rows[i].random_seed);
			}

			// Hidden only on success. On failure the online page is closed instead.
			FliersList_UI.instance.ActiveLoadingPanel (false);
		}else{
			//show the connection error dialog.
			DialogBoxController.instance.ShowNoNetMessage ();
			MenuCanvasController.instance.CloseOnlinePage ();
		}
	}
}
