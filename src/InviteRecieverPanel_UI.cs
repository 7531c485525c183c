/*
 * Runs the panel for starting a flier-making game, with a public invite button and a scrollable
 * list of friend invite buttons. Opening the panel first requires HaveTicket, then asks FriendList
 * for the inviting friend list. The public button spends a ticket through UseTicket, and only when
 * that succeeds does it set the static receiver id, start the game and close the panel. MakeButton
 * keeps a reusable stack of friendInviteButton copies sized to the requested count, and it relies
 * on values cached in Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InviteRecieverPanel_UI : MonoBehaviour
{
    #region VARIABLES
    /// <summary>
    /// Set in Awake so that other controllers can reach this panel.
    /// </summary>
    public static InviteRecieverPanel_UI instance;
    public GameObject flierMakingInvitePanel;
    public GameObject waitPanel;
    [Space(8)]
    public Button publicInviteButton;
    [Space(8)]
    public GameObject friendInviteButton;
    [Space(8)]
    public int betweenButtonGap;
    [Space(8)]
    public Transform scrollPanel;
    public ScrollRect scrollRect;
    public RectTransform centerPos;
    [Space(8)]
    public Text noteText;
    public string noFriendFa;
    float buttonHeight;
    RectTransform scrollRectTransform;
    /// <summary>
    /// Holds the live friend invite rows in top-to-bottom order. MakeButton returns this same list
    /// object.
    /// </summary>
    List<Transform> existFriendButtons = new List<Transform>();
    #endregion 

    #region UNITY
    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        scrollRectTransform = scrollPanel.GetComponent<RectTransform>();
        buttonHeight = friendInviteButton.transform.GetComponent<RectTransform>().rect.height;
        // The public invite click handler is wired here, once per component start.
        publicInviteButton.onClick.AddListener(PublicInvite);
    } 
    #endregion

    #region FUNCTIONS
    public void OpenFlierMakingInvitePanel() {

        // Without a ticket the panel stays closed and no friend list request is made.
        if (TicketSystem_Controller.instance.HaveTicket())
        {
            flierMakingInvitePanel.SetActive(true);
            FriendList.instance.GetInvitingFriendList();
        }
    }

    public void CloseFlierMakingInvitePanel()
    {
        flierMakingInvitePanel.SetActive(false);
       
    }

    /// <summary>
    /// The ticket is spent before anything else happens, so a failed UseTicket leaves the panel
    /// open and the game not started.
    /// </summary>
    public void PublicInvite() {
        if (TicketSystem_Controller.instance.UseTicket())
        {
            // The receiver id is assigned before GoForFlierMakingGame is called, so it is already
            // in place when that call runs.
            GameController.inviteReciverId = "-1";
            GameController.instance.GoForFlierMakingGame();

            instance.CloseFlierMakingInvitePanel();
        }
    }

    public List<Transform> MakeButton(int count)
    {
        noteText.text = string.Empty;
        // The note is cleared up front and only set again by the empty branch.
        if (count > 0)
        {
            // The panel height is count rows plus count+1 gaps, centered on the anchors. For
            // example, row 50, gap 10 and count 2 give 130, so the offsets are -65 and +65.
            float scrollRectTransformHeight = (buttonHeight * count) + ((count + 1) * betweenButtonGap);
            scrollRectTransform.offsetMin = new Vector2(scrollRectTransform.offsetMin.x, -scrollRectTransformHeight / 2);
            scrollRectTransform.offsetMax = new Vector2(scrollRectTransform.offsetMax.x, scrollRectTransformHeight / 2);
            int increament = count - existFriendButtons.Count;

            // An equal count changes nothing but the panel offsets, which come out the same.
            if (increament > 0)
            {
                if (existFriendButtons.Count > 0)
                {
                    for (int i = 0; i < existFriendButtons.Count; i++)
                    {
                        // For slot i the y is center + half height - (i+1) gaps - (i+0.5) rows.
                        // With the numbers above, that gives +30 and -30.
                        float newY = (centerPos.anchoredPosition.y + (scrollRectTransformHeight * .5f)) - ((betweenButtonGap * (i + 1)) + buttonHeight * (i + .5f));
                        Vector2 newPos = new Vector2(centerPos.anchoredPosition.x, newY);
                        existFriendButtons[i].GetComponent<RectTransform>().anchoredPosition = newPos;
                    }
                }

                for (int i = existFriendButtons.Count; i < count; i++)
                {

                    float newY = (centerPos.anchoredPosition.y + (scrollRectTransformHeight * .5f)) - ((betweenButtonGap * (i + 1)) + buttonHeight * (i + .5f));

                    Vector2 newPos = new Vector2(centerPos.anchoredPosition.x, newY);
                    GameObject newFriendButton = Instantiate(friendInviteButton);
                    newFriendButton.transform.SetParent(scrollPanel);
                    // SetParent keeps the world scale by default, so the local scale is set back
                    // to one.
                    newFriendButton.transform.GetComponent<RectTransform>().localScale = Vector3.one;
                    newFriendButton.transform.GetComponent<RectTransform>().anchoredPosition = newPos;

                    existFriendButtons.Add(newFriendButton.GetComponent<Transform>());
                }

            }
            else if (increament < 0)
            {
                int removeCount = Mathf.Abs(increament);
                // Rows are removed from the end, so the remaining rows keep their slots.
                for (int i = removeCount; i > 0; i--)
                {
                    Destroy(existFriendButtons[existFriendButtons.Count - 1].gameObject);
                    existFriendButtons.RemoveAt(existFriendButtons.Count - 1);
                }

                if (existFriendButtons.Count > 0)
                {
                    for (int i = 0; i < existFriendButtons.Count; i++)
                    {
                        float newY = (centerPos.anchoredPosition.y + (scrollRectTransformHeight * .5f)) - ((betweenButtonGap * (i + 1)) + buttonHeight * (i + .5f));
                        Vector2 newPos = new Vector2(centerPos.anchoredPosition.x, newY);
                        existFriendButtons[i].GetComponent<RectTransform>().anchoredPosition = newPos;
                    }
                }
            }
            // A value of 1 scrolls the view to the top.
            scrollRect.verticalNormalizedPosition = 1;

        }
        else
        {
            noteText.text = Fa.faConvert(noFriendFa);
            // Every row is destroyed and the list is emptied when there is nothing to show.
            for (int i = 0; i < existFriendButtons.Count; i++)
            {
                Destroy(existFriendButtons[i].gameObject);
            }
            existFriendButtons.Clear();
        }
        return existFriendButtons;
    }

    /// <summary>
    /// Toggles the wait overlay and is independent of the invite panel's own active state.
    /// </summary>
    public void ActiveWaitPanel(bool active)
    {
        waitPanel.SetActive(active);
    } 
    #endregion
}
