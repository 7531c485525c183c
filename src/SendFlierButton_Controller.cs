/*
 * Starts a game against a chosen friend from a list button. Initialize stores the friend's id. A
 * click spends a ticket, closes the versus panel and any open message panels, stores the id in
 * GameController and starts the flier game.
 */
using UnityEngine;
using UnityEngine.UI;

public class SendFlierButton_Controller : MonoBehaviour
{
    public Button friendInviteButton;

    string friendId;

    private void Start()
    {
        friendInviteButton.onClick.AddListener(OnClickFunction);
    }

    public void Initialize(string id)
    {
        friendId = id;
    }

    public void OnClickFunction()
    {
        // The && short-circuits, so no ticket is used while the multiplayer tutorial flag is set.
        if(!UITutorialCtrl.multiPlayerUiTut && TicketSystem_Controller.instance.UseTicket())
        {
            VersusPanelController.instance.ClosePanel();

            if (MenuCanvasController.instance.messagePage.activeSelf)
            {
                MenuCanvasController.instance.CloseMessagePage();
            }
            if (MessagesPanelController.instance.followFriendMessagePanel.activeSelf)
            {
                MessagesPanelController.instance.CloseMessage();
            }

            // Set before GoForFlierMakingGame is called, so the game start can read it.
            GameController.inviteReciverId = friendId;
            GameController.instance.GoForFlierMakingGame();
            ButtonSounds.instance.PlayNornalButtonClick();
        }
    }
}
