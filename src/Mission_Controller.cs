/*
 * Keeps three mission slots active at once, drawn from a fixed catalogue of 38 missions. Awake
 * registers the singleton and builds the catalogue. InitMissions then binds each slot's check and
 * runs Init for the missions numbered in the static slot fields; until it runs, the polling
 * coroutine and IsAnyMissionDone find only null checks and skip them. A slot's done flag latches
 * once its check passes and stays set until that slot's SetNewActiveMission ends the old mission,
 * picks the next free number and counts the completion. Mission numbers are 1-based, so list and
 * text lookups use number - 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using DataHiderTool;

public class Mission_Controller : MonoBehaviour
{
	#region public static
	public static Mission_Controller instance ;

	/// <summary>
	/// Incremented once for each slot that is replaced while its done flag is set.
	/// </summary>
	public static int doneMissionsCounter ;

	public const int exprienceAmount = 200 ;

	/// <summary>
	/// Highest mission number handed out so far. The rotation continues after it and wraps to 1
	/// past the end of the list; the starting value of 3 matches the initial slots 1, 2 and 3.
	/// </summary>
	public static int lastMissionNum = 3 ;
	public static int currentMissionOneNum = 1 ;
	public static int currentMissionTwoNum = 2 ;
	public static int currentMissionThreeNum = 3 ;

	public static bool haveMissionOne 	= true;
	public static bool haveMissionTwo 	= true;
	public static bool haveMissionThree = true;



	#endregion

	#region public 
	/// <summary>
	/// Latched completion flags, one per slot; each is cleared only by the matching
	/// SetNewActiveMission.
	/// </summary>
	public bool mission_one_Done ;
	public bool mission_two_Done ;
	public bool mission_three_Done ;

	[Space(10)]
	public string noMissionName ;

	/// <summary>
	/// Indexed like missionsList, so entry n-1 describes mission n. It needs at least as many
	/// entries as the highest mission number placed in a slot.
	/// </summary>
	[Space(10)]
	public MissionText[] missionsDsc ;
	#endregion

	#region private
	private delegate bool DelMissionOne ();
	private delegate bool DelMissionTwo ();
	private delegate bool DelMissionThree ();

	/// <summary>
	/// Each holds the MyMission method of its slot's current mission; each stays null until
	/// InitMissions or a SetNewActiveMission call binds it.
	/// </summary>
	private DelMissionOne missionOne ;
	private DelMissionTwo missionTwo ;
	private DelMissionThree missionThree ;

	private List<Mission> missionsList = new List<Mission>() ;

	#endregion
	private void  Awake ()
	{
		instance = this ;
	
		InitMissionList();
	}

	/// <summary>
	/// Started by string name, so StopCoroutine with the same name can stop it.
	/// </summary>
	public void StartWatchingForMissions ()
	{
		StartCoroutine("WatchMissionsPregress");
	}

	/// <summary>
	/// Polls every 0.65 s without end. Checks run only while the game has started and its state is
	/// not Pregress, and a slot whose flag is already set or whose check is unbound is skipped.
	/// </summary>
	IEnumerator WatchMissionsPregress ()
	{
		while (true)
		{
			if (GameController.GameStarted && GameController.gameState != GameState.Pregress)
			{
				if(!mission_one_Done && missionOne!= null)
				{
					if(missionOne())
					{
						mission_one_Done = true ;
					}
				}
				if(!mission_two_Done && missionTwo!= null)
				{

					if(missionTwo())
					{
						mission_two_Done = true ;
					}
				}
				if(!mission_three_Done && missionThree!= null)
				{
					if(missionThree())
					{
						mission_three_Done = true ;
					}
				}
			}
			yield return new WaitForSeconds(0.65F);
		}
	}

	/// <summary>
	/// Same checks as the polling loop, run at once and without the game-state condition.
	/// </summary>
	void ImediateCheckForDoneMissions ()
	{
		if(!mission_one_Done && missionOne!= null)
		{
			if(missionOne())
			{
				mission_one_Done = true ;
			}
		}
		if(!mission_two_Done && missionTwo!= null)
		{
			if(missionTwo())
			{
				mission_two_Done = true ;
			}
		}
		if(!mission_three_Done && missionThree!= null)
		{
			if(missionThree())
			{
				mission_three_Done = true ;
			}
		}
	}

	/// <summary>
	/// Adds one instance of each mission class in order, so index i holds Mission_(i+1); this order
	/// must match missionsDsc. The list's Count is the point where the rotation wraps.
	/// </summary>
	public void InitMissionList ()
	{
		missionsList.Add (new Mission_1 ());
		missionsList.Add (new Mission_2 ());
		missionsList.Add (new Mission_3 ());
		missionsList.Add (new Mission_4 ());
		missionsList.Add (new Mission_5 ());
		missionsList.Add (new Mission_6 ());
		missionsList.Add (new Mission_7 ());
		missionsList.Add (new Mission_8 ());
		missionsList.Add (new Mission_9 ());
		missionsList.Add (new Mission_10 ());
		missionsList.Add (new Mission_11 ());
		missionsList.Add (new Mission_12 ());
		missionsList.Add (new Mission_13 ());
		missionsList.Add (new Mission_14 ());
		missionsList.Add (new Mission_15 ());
		missionsList.Add (new Mission_16 ());
		missionsList.Add (new Mission_17 ());
		missionsList.Add (new Mission_18 ());
		missionsList.Add (new Mission_19 ());
		missionsList.Add (new Mission_20 ());
		missionsList.Add (new Mission_21 ());
		missionsList.Add (new Mission_22 ());
		missionsList.Add (new Mission_23 ());
		missionsList.Add (new Mission_24 ());
		missionsList.Add (new Mission_25 ());
		missionsList.Add (new Mission_26 ());
		missionsList.Add (new Mission_27 ());
		missionsList.Add (new Mission_28 ());
		missionsList.Add (new Mission_29 ());
		missionsList.Add (new Mission_30 ());
		missionsList.Add (new Mission_31 ());
		missionsList.Add (new Mission_32 ());
		missionsList.Add (new Mission_33 ());
		missionsList.Add (new Mission_34 ());
		missionsList.Add (new Mission_35 ());
		missionsList.Add (new Mission_36 ());
		missionsList.Add (new Mission_37 ());
		missionsList.Add (new Mission_38 ());

	}

	public void SetNewActiveMissionOne ()
	{
		// Ending first raises the old mission's level and clears its counters before the slot
		// moves on.
		missionsList[currentMissionOneNum-1].End() ;

		bool done = false ;
		int baseNum = currentMissionOneNum ;
		// Walks the numbers after lastMissionNum, wrapping to 1, until it finds one not held by
		// the other two slots. With slots 1, 2, 3 and lastMissionNum 3, slot one gets 4 and
		// lastMissionNum becomes 4. With lastMissionNum at 38, the wrap sets both to 1, and 1 is
		// taken if it is free.
		while (!done)
		{
			if(lastMissionNum < missionsList.Count)
			{
				currentMissionOneNum =  ++lastMissionNum ;

			}else
			{
				lastMissionNum = 1 ;
				currentMissionOneNum = 1 ;
			}

			if(currentMissionOneNum != currentMissionTwoNum && currentMissionOneNum != currentMissionThreeNum)
			{
				done = true;
				missionOne =  missionsList[currentMissionOneNum-1].MyMission ;
				missionsList[currentMissionOneNum-1].Init();
			}
			// Stops if the walk comes back to the starting number without finding a free one; the
			// slot then keeps its old number and binding.
			if(currentMissionOneNum == baseNum && !done)
			{
				Debug.Log ("mission founding error");
				break ;
			}
		}
		// Counts the completion after the swap and clears the flag, so the new mission starts
		// undone.
		if(mission_one_Done)
		{
			doneMissionsCounter++ ;
			mission_one_Done = false ;
		}
	}

	/// <summary>
	/// Same rotation for slot two, avoiding slots one and three. All slots share lastMissionNum, so
	/// every replacement advances the same cursor.
	/// </summary>
	public void SetNewActiveMissionTwo ()
	{
		missionsList[currentMissionTwoNum-1].End() ;

		bool done = false ;
		int baseNum = currentMissionTwoNum ;
		while (!done)
		{
			if(lastMissionNum < missionsList.Count)
			{
				currentMissionTwoNum =  ++lastMissionNum ;
				
			}else
			{
				lastMissionNum = 1 ;
				currentMissionTwoNum = 1 ;
			}

			if(currentMissionTwoNum != currentMissionOneNum && currentMissionTwoNum != currentMissionThreeNum)
			{
				done = true;
				missionTwo =  missionsList[currentMissionTwoNum-1].MyMission ;
				missionsList[currentMissionTwoNum-1].Init();
			}
			if(currentMissionTwoNum == baseNum && !done)
			{
				Debug.Log ("mission founding error");
				break ;
			}
		}
		if(mission_two_Done)
		{
			doneMissionsCounter++ ;
			mission_two_Done = false ;
		}
	}

	/// <summary>
	/// Slot-three version of the same rotation, avoiding slots one and two.
	/// </summary>
	public void SetNewActiveMissionThree ()
	{
		missionsList[currentMissionThreeNum-1].End() ;
		bool done = false ;
		int baseNum = currentMissionThreeNum ;
		while (!done)
		{
			if(lastMissionNum < missionsList.Count)
			{
				currentMissionThreeNum =  ++lastMissionNum ;
			}else
			{
				lastMissionNum = 1 ;
				currentMissionThreeNum = 1 ;
			}
			if(currentMissionThreeNum != currentMissionOneNum && currentMissionThreeNum != currentMissionTwoNum)
			{
				done = true;
				missionThree =  missionsList[currentMissionThreeNum-1].MyMission ;
				missionsList[currentMissionThreeNum-1].Init();
			}
			if(currentMissionThreeNum == baseNum && !done)
			{
				Debug.Log ("mission founding error");
				break ;
			}
		}
		if(mission_three_Done)
		{
			doneMissionsCounter++ ;
			mission_three_Done = false ;
		}
	}

	/// <summary>
	/// Binds and initialises the missions currently numbered in the three slots without ending any;
	/// call it after Awake has built the list.
	/// </summary>
	public void InitMissions ()
	{
		missionOne =  missionsList[currentMissionOneNum-1].MyMission ;
		missionsList[currentMissionOneNum-1].Init();

		missionTwo =  missionsList[currentMissionTwoNum-1].MyMission ;
		missionsList[currentMissionTwoNum-1].Init();

		missionThree =  missionsList[currentMissionThreeNum-1].MyMission ;
		missionsList[currentMissionThreeNum-1].Init();
	}

	/// <summary>
	/// Builds partOneText, the target and partTwoText separated by spaces. When DoneAmount is
	/// non-empty it adds a second line of done / needed, then passes the result through faConvert.
	/// For Mission_2 at level 1 with 3 pickups, the two parts surround 7, followed by 3 / 7.
	/// </summary>
	public string GetCurrentMissionText (MissionNumber missionNum)
	{
		switch(missionNum)
		{
		case MissionNumber.One:
			string combination = missionsDsc[currentMissionOneNum-1].partOneText 
				+ " "  + missionsList[currentMissionOneNum-1].NessecaryAmount() + " " 
				+  missionsDsc[currentMissionOneNum-1].partTwoText;

			if(!string.IsNullOrEmpty(missionsList[currentMissionOneNum-1].DoneAmount()))
			{
				combination +=  "\n" +missionsList[currentMissionOneNum-1].DoneAmount() + " " + "/" +" "
					+ missionsList[currentMissionOneNum-1].NessecaryAmount() ;
			}
			return combination.faConvert();
		case MissionNumber.Two:
			combination = missionsDsc[currentMissionTwoNum-1].partOneText 
				+ " "  + missionsList[currentMissionTwoNum-1].NessecaryAmount() + " " 
				+  missionsDsc[currentMissionTwoNum-1].partTwoText;
			if(!string.IsNullOrEmpty(missionsList[currentMissionTwoNum-1].DoneAmount()))
			{
				combination +=  "\n" +missionsList[currentMissionTwoNum-1].DoneAmount() + " " + "/" +" " 
					+ missionsList[currentMissionTwoNum-1].NessecaryAmount();
			}
			return combination.faConvert();
		case MissionNumber.Three:
			combination = missionsDsc[currentMissionThreeNum-1].partOneText 
				+ " "  + missionsList[currentMissionThreeNum-1].NessecaryAmount() + " " 
				+  missionsDsc[currentMissionThreeNum-1].partTwoText;
			if(!string.IsNullOrEmpty(missionsList[currentMissionThreeNum-1].DoneAmount()))
			{
				combination +=  "\n" + missionsList[currentMissionThreeNum-1].DoneAmount() + " " + "/" +" " 
					+ missionsList[currentMissionThreeNum-1].NessecaryAmount();
			}
			return combination.faConvert();
		}
		// Reached only for a MissionNumber other than One, Two or Three.
		return string.Empty ;
	}

	/// <summary>
	/// Runs the immediate check first, so a goal reached since the last poll is counted.
	/// </summary>
	public bool IsAnyMissionDone ()
	{		
		ImediateCheckForDoneMissions ();
		if(mission_one_Done || mission_two_Done ||  mission_three_Done)
		{
			return true ;
		}
		return false ;
	}

	/// <summary>
	/// True once the slot's check delegate has been bound.
	/// </summary>
	public bool CheckHaveMission (MissionNumber missionNum)
	{
		switch(missionNum)
		{
		case MissionNumber.One:
			if(missionOne != null)
			{
				return true ;
			}
			break ;
		case MissionNumber.Two:
			if(missionTwo != null)
			{
				return true ;
			}
			break ;
		case MissionNumber.Three:
			if(missionThree != null)
			{
				return true ;
			}
			break ;
		}
		return false ;
	}

}
