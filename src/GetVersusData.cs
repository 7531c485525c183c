/*
 * Loads head-to-head stats for the player and another player and pushes them into the versus
 * panel. Both public methods store the two ids, stop any running request and restart
 * cGetVersusData. That coroutine posts both ids and, on success, fills both players, sets up the
 * follow and invite buttons and hides the wait panel. The entry points differ in whether the panel
 * is opened right away and whether a failed request closes it.
 */
using System.Collections;
using UnityEngine;

public class GetVersusData : MonoBehaviour
{
    public static GetVersusData instance;

    string getVersusDataLink   = InitializeOnline.baseUrl + "Versus_panel";

    /// <summary>
    /// Only the opening entry point sets this. After a failed request, the panel is closed and the
    /// no-network dialog shown only in that case; a plain refresh fails without any message.
    /// </summary>
    private bool panelIsOpen;
    string otherPlayerId;
    string myPlayerId;

    private void Awake()
    {
        instance = this;
    }

    public void GetVersusPanelData_OpenPanel(string _otherId)
    {
        panelIsOpen = true;

        otherPlayerId = _otherId;

        myPlayerId = InitializeOnline.Instance.data.return_values.player_id.ToString();

        // Cancels an earlier request, so a slow reply about a previously viewed player cannot
        // overwrite this one.
        StopAllCoroutines();
        StartCoroutine("cGetVersusData");
        // The follow button stays hidden until a reply has set it up with the friend flag.
        VersusPanelController.instance.ActiveFollowButton(false);
        VersusPanelController.instance.OpenPanel();
    }

    public void GetVersusPanelData(string _otherId)
    {
        panelIsOpen = false;

        otherPlayerId = _otherId;

        myPlayerId = InitializeOnline.Instance.data.return_values.player_id.ToString();

        StopAllCoroutines();
        VersusPanelController.instance.ActiveFollowButton(false);
        StartCoroutine("cGetVersusData");
    }

    IEnumerator cGetVersusData()
    {
        WWWForm form = new WWWForm();
        form.AddField("other_id", otherPlayerId);
        form.AddField("my_id", myPlayerId);
        WWW versusRequest = new WWW(getVersusDataLink, form);
        yield return versusRequest;

        if (versusRequest.error == null)
        {
            string _textFromServer = versusRequest.text;
            vsjsonClass vsFile = JsonUtility.FromJson<vsjsonClass>(_textFromServer);
            VersusPanelController.instance.InitializeOtherPlayer(vsFile.other);
            VersusPanelController.instance.InitializeMyPlayer(vsFile.self);
            VersusPanelController.instance.InitializeFollowButton(myPlayerId, otherPlayerId, vsFile.isFriend);
            VersusPanelController.instance.InitializeInviteCompetitionButton(otherPlayerId);
            VersusPanelController.instance.ActiveOtherCarImage(true);
            // The ids are compared as strings. When the other id is the player's own, the follow
            // and send-flier buttons stay hidden.
            if (otherPlayerId == myPlayerId)
            {
                VersusPanelController.instance.ActiveFollowButton(false);
                VersusPanelController.instance.ActiveSendFlierButton(false);
            }
            else
            {
                VersusPanelController.instance.ActiveFollowButton(true);
                VersusPanelController.instance.ActiveSendFlierButton(true);
            }
            VersusPanelController.instance.ActiveWaitPanel(false);
        }
        else if(panelIsOpen)
        {
            VersusPanelController.instance.ClosePanel();
            DialogBoxController.instance.ShowNoNetMessage();
        }
    }
}
