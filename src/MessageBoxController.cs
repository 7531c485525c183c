/*
 * Builds, lays out and switches between three vertical lists of message buttons, one per tab,
 * shown through one shared ScrollRect. Awake publishes the component through the static instance.
 * Start wires the tab buttons and caches the panel RectTransforms and the template button's
 * height, so the three Make...ButtonObjects methods must not run before Start. Each Make method
 * resizes its panel for count rows, clones or destroys buttons until the list holds count,
 * repositions them from the top down, and returns its live list. The tab handlers read those list
 * counts to decide whether the empty-tab status text is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Events;

public class MessageBoxController : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake, which Unity runs before any Start, so other components can read it from
    /// their own Start onward; a second instance would overwrite it.
    /// </summary>
    public static MessageBoxController instance;
    public ScrollRect scrollRect;

    /// <summary>
    /// Anchors for each list: every button in a list takes the x of its anchor, and the rows are
    /// stacked evenly above and below its y.
    /// </summary>
    [Space(8)]
    public RectTransform systemCenterPos;
    public RectTransform competitionCenterPos;
    public RectTransform followCenterPos;
    /// <summary>
    /// The ScrollRect content objects, one per tab; each Make method stretches one of them and
    /// parents its cloned buttons there.
    /// </summary>
    [Space(8)]
    public Transform systemMessagesScrollPanel;
    public Transform competitionMessagesScrollPanel;
    public Transform followerMessagesScrollPanel;
    /// <summary>
    /// Template cloned for every row; its RectTransform height, read once in Start, is the row
    /// height. betweenButtonGap is the spacing above the first row, between rows and below the
    /// last.
    /// </summary>
    [Space(8)]
    public Button messageButton;
    public int betweenButtonGap;
    [Space(8)]
    public Button systemTabButton;
    public Button competitionTabButton;
    public Button followerTabButton;
    [Space(8)]
    public Animator systemTabAnim;
    public Animator competitionTabAnim;
    public Animator followerTabAnim;
    [Space(8)]
    public Text messageStatusText;
    public string noNet;
    public string noMessage;
    /// <summary>
    /// Animator trigger names; each tab handler fires the active trigger on its own tab and the
    /// deactive trigger on the other two.
    /// </summary>
    [Space(8)]
    public string activeTabTrigger;
    public string deactiveTabTrigger;
    /// <summary>
    /// Shown, after Fa.faConvert, when the matching button list is empty at the moment its tab is
    /// opened.
    /// </summary>
    [Space(8)]
    public string noSystemMessageText;
    public string noCompetitionMessageText;
    public string noFollowerMessageText;

    /// <summary>
    /// The Make methods return these same list objects, so callers hold references that later Make
    /// calls change in place.
    /// </summary>
    private List<Button> systemMessageButtons = new List<Button>();
    private List<Button> competitionMessageButtons = new List<Button>();
    private List<Button> followMessageButtons = new List<Button>();
    /// <summary>
    /// Cached in Start, as are the three panel RectTransforms below; the Make methods use all four
    /// for layout.
    /// </summary>
    private float buttonHeight;
    private RectTransform sysScrollRectTransform;
    private RectTransform comptScrollRectTransform;
    private RectTransform followScrollRectTransform;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The template's height is read once here, so later changes to its size do not change the row
    /// layout.
    /// </summary>
    void Start () {
        systemTabButton.onClick.AddListener(SystemTab_ButtonClick);
        competitionTabButton.onClick.AddListener(CompetitionTab_ButtonClick);
        followerTabButton.onClick.AddListener(FollowerTab_ButtonClick);

        sysScrollRectTransform = systemMessagesScrollPanel.GetComponent<RectTransform>();
        comptScrollRectTransform = competitionMessagesScrollPanel.GetComponent<RectTransform>();
        followScrollRectTransform = followerMessagesScrollPanel.GetComponent<RectTransform>();

        buttonHeight = messageButton.transform.GetComponent<RectTransform>().rect.height;

        
	}

    /// <summary>
    /// Hides all three panels so that each tab handler can then show exactly one.
    /// </summary>
    void CloseAllTab()
    {
        systemMessagesScrollPanel.gameObject.SetActive(false);
        competitionMessagesScrollPanel.gameObject.SetActive(false);
        followerMessagesScrollPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the system list and makes it the ScrollRect's content, so dragging scrolls that panel;
    /// the competition and follower handlers repeat these steps with their own panel, animator and
    /// list.
    /// </summary>
    public void SystemTab_ButtonClick()
    {
        CloseAllTab();
        systemMessagesScrollPanel.gameObject.SetActive(true);
        scrollRect.content = systemMessagesScrollPanel.GetComponent<RectTransform>();

        // A normalized vertical position of 1 is the top, so every tab switch starts at the first
        // row.
        scrollRect.verticalNormalizedPosition = 1;

        systemTabAnim.SetTrigger(activeTabTrigger);
        competitionTabAnim.SetTrigger(deactiveTabTrigger);
        followerTabAnim.SetTrigger(deactiveTabTrigger);

        // An empty list turns the status object on and shows the tab's empty text; otherwise only
        // the text is blanked, and the object's active state is left as it was.
        if (systemMessageButtons.Count <= 0) {
            messageStatusText.gameObject.SetActive(true);
            messageStatusText.text = Fa.faConvert(noSystemMessageText);
        }
        else {
            messageStatusText.text = string.Empty;
        }
    }
    /// <summary>
    /// Same sequence as the system tab, applied to the competition panel, animator and list.
    /// </summary>
    public void CompetitionTab_ButtonClick()
    {
        CloseAllTab();
        competitionMessagesScrollPanel.gameObject.SetActive(true);
        scrollRect.content = competitionMessagesScrollPanel.GetComponent<RectTransform>();

        scrollRect.verticalNormalizedPosition = 1;

        systemTabAnim.SetTrigger(deactiveTabTrigger);
        competitionTabAnim.SetTrigger(activeTabTrigger);
        followerTabAnim.SetTrigger(deactiveTabTrigger);

        if (competitionMessageButtons.Count <= 0) {
            messageStatusText.gameObject.SetActive(true);
            messageStatusText.text = Fa.faConvert(noCompetitionMessageText);
        }
        else {
            messageStatusText.text = string.Empty;
        }
    }
    /// <summary>
    /// Same sequence as the system tab, applied to the follower panel, animator and list.
    /// </summary>
    public void FollowerTab_ButtonClick()
    {
        CloseAllTab();
        followerMessagesScrollPanel.gameObject.SetActive(true);
        scrollRect.content = followerMessagesScrollPanel.GetComponent<RectTransform>();

        scrollRect.verticalNormalizedPosition = 1;

        systemTabAnim.SetTrigger(deactiveTabTrigger);
        competitionTabAnim.SetTrigger(deactiveTabTrigger);
        followerTabAnim.SetTrigger(activeTabTrigger);

        if (followMessageButtons.Count <= 0) {
            messageStatusText.gameObject.SetActive(true);
            messageStatusText.text = Fa.faConvert(noFollowerMessageText);
        }
        else {
            messageStatusText.text = string.Empty;
        }
    }

    /// <summary>
    /// Makes the system list hold count buttons and returns it. Buttons already in the list are
    /// kept, together with their listeners and contents; only the surplus is created or destroyed.
    /// A count of zero or less destroys every button and clears the list, leaving the panel size
    /// and the scroll position unchanged.
    /// </summary>
    public List<Button> MakeMessageButtonObjects(int count)
    {
        if (count > 0)
        {
            // Saved before the panel is resized so that it can be put back further down while the
            // message page is open.
            float scrollPosition = scrollRect.verticalNormalizedPosition;

            // Rows plus count + 1 gaps: with buttonHeight 100, gap 10 and count 3, this is 300 +
            // 40 = 340.
            float panelHeight = buttonHeight * count + (count + 1) * (betweenButtonGap);
            // For that example the offsets are -170 and +170, which makes the panel 340 tall,
            // split evenly about its anchors.
            sysScrollRectTransform.offsetMin = new Vector2(sysScrollRectTransform.offsetMin.x, -panelHeight / 2);
            sysScrollRectTransform.offsetMax = new Vector2(sysScrollRectTransform.offsetMax.x, panelHeight / 2);


            // A positive delta means buttons are added and a negative one means buttons are
            // removed; at zero the existing positions are kept.
            int delta = count - systemMessageButtons.Count;
            if (delta > 0)
            {
                // Existing rows are moved first, because growing the panel moved its top edge.
                if (systemMessageButtons.Count > 0)
                {
                    for (int i = 0; i < systemMessageButtons.Count; i++)
                    {
                        // A row's centre sits half the panel above the anchor, less i + 1 gaps and
                        // i + 0.5 rows: in the 340 example, row 0 is at +110, row 1 at 0 and row 2
                        // at -110 relative to systemCenterPos.
                        float yPos = systemCenterPos.anchoredPosition.y + panelHeight * 0.5f - ((betweenButtonGap * (i + 1)) + (buttonHeight * (i + 0.5f)));
                        Vector2 newPos = new Vector2(systemCenterPos.anchoredPosition.x, yPos);
                        systemMessageButtons[i].GetComponent<RectTransform>().anchoredPosition = newPos;
                    }
                }

                // add butons
                for (int i = systemMessageButtons.Count; i < count; i++)
                {
                    float yPos = systemCenterPos.anchoredPosition.y + panelHeight * 0.5f - ((betweenButtonGap * (i + 1)) + (buttonHeight * (i + 0.5f)));
                    Vector2 newPos = new Vector2(systemCenterPos.anchoredPosition.x, yPos);

                    // Each clone copies the template's current state. The scale is reset after
                    // SetParent, which by default keeps the world transform and can leave a scale
                    // other than one under the panel.
                    GameObject newMessageButton = Instantiate(messageButton.gameObject);
                    newMessageButton.transform.SetParent(systemMessagesScrollPanel);
                    newMessageButton.transform.GetComponent<RectTransform>().localScale = Vector3.one;
                    newMessageButton.transform.GetComponent<RectTransform>().anchoredPosition = newPos;

                    // A button's index in the list is its row index counted from the top.
                    systemMessageButtons.Add(newMessageButton.GetComponent<Button>());
                }
            }
            else if (delta < 0)
            {
                int absDelta = Mathf.Abs(delta);
                // Removes from the end one at a time, so the remaining buttons keep their indices;
                // Destroy takes effect at the end of the frame, while RemoveAt drops the reference
                // at once.
                for (int i = absDelta; i > 0; i--)
                {
                    Destroy(systemMessageButtons[systemMessageButtons.Count - 1].gameObject);
                    systemMessageButtons.RemoveAt(systemMessageButtons.Count - 1);
                }

                // Survivors are moved because the panel shrank and its top edge moved down.
                if (systemMessageButtons.Count > 0)
                {
                    for (int i = 0; i < systemMessageButtons.Count; i++)
                    {
                        float yPos = systemCenterPos.anchoredPosition.y + panelHeight * 0.5f - ((betweenButtonGap * (i + 1)) + (buttonHeight * (i + 0.5f)));
                        Vector2 newPos = new Vector2(systemCenterPos.anchoredPosition.x, yPos);
                        systemMessageButtons[i].GetComponent<RectTransform>().anchoredPosition = newPos;
                    }
                }
            }

            // When the message page is not shown, the list goes back to the top; while it is
            // shown, the position saved before resizing is restored.
            if (!MenuCanvasController.instance.messagePage.activeSelf)
            {
                scrollRect.verticalNormalizedPosition = 1;
            }
            else
            {
                scrollRect.verticalNormalizedPosition = scrollPosition;
            }
        }
        else
        {
            // Destroys every button and then empties the list; the panel size and scroll position
            // stay as they were.
            for (int i = 0; i < systemMessageButtons.Count; i++)
            {
                Destroy(systemMessageButtons[i].gameObject);
            }
            systemMessageButtons.Clear();
        }

        // Returns the field itself, not a copy.
        return systemMessageButtons;
    }
    /// <summary>
    /// Same algorithm as MakeMessageButtonObjects, applied to the competition panel, centre anchor
    /// and list.
    /// </summary>
    public List<Button> MakeCompetitionMessageButtonObjects(int count)
    {
        if (count > 0)
        {
            float scrollPosition = scrollRect.verticalNormalizedPosition;

            float panelHeight = buttonHeight * count + (count + 1) * (betweenButtonGap);
            comptScrollRectTransform.offsetMin = new Vector2(comptScrollRectTransform.offsetMin.x, -panelHeight / 2);
            comptScrollRectTransform.offsetMax = new Vector2(comptScrollRectTransform.offsetMax.x, panelHeight / 2);


            int delta = count - competitionMessageButtons.Count;
            if (delta > 0)
            {
                if (competitionMessageButtons.Count > 0)
                {
                    for (int i = 0; i < competitionMessageButtons.Count; i++)
                    {
                        float yPos = competitionCenterPos.anchoredPosition.y + panelHeight * 0.5f - ((betweenButtonGap * (i + 1)) + (buttonHeight * (i + 0.5f)));
                        Vector2 newPos = new Vector2(competitionCenterPos.anchoredPosition.x, yPos);
                        competitionMessageButtons[i].GetComponent<RectTransform>().anchoredPosition = newPos;
                    }
                }

                // add butons
                for (int i = competitionMessageButtons.Count; i < count; i++)
                {
                    float yPos = competitionCenterPos.anchoredPosition.y + panelHeight * 0.5f - ((betweenButtonGap * (i + 1)) + (buttonHeight * (i + 0.5f)));
                    Vector2 newPos = new Vector2(competitionCenterPos.anchoredPosition.x, yPos);

                    GameObject newMessageButton = Instantiate(messageButton.gameObject);
                    newMessageButton.transform.SetParent(competitionMessagesScrollPanel);
                    newMessageButton.transform.GetComponent<RectTransform>().localScale = Vector3.one;
                    newMessageButton.transform.GetComponent<RectTransform>().anchoredPosition = newPos;

                    competitionMessageButtons.Add(newMessageButton.GetComponent<Button>());
                }
            }
            else if (delta < 0)
            {
                int absDelta = Mathf.Abs(delta);
                for (int i = absDelta; i > 0; i--)
                {
                    Destroy(competitionMessageButtons[competitionMessageButtons.Count - 1].gameObject);
                    competitionMessageButtons.RemoveAt(competitionMessageButtons.Count - 1);
                }

                if (competitionMessageButtons.Count > 0)
                {
                    for (int i = 0; i < competitionMessageButtons.Count; i++)
                    {
                        float yPos = competitionCenterPos.anchoredPosition.y + panelHeight * 0.5f - ((betweenButtonGap * (i + 1)) + (buttonHeight * (i + 0.5f)));
                        Vector2 newPos = new Vector2(competitionCenterPos.anchoredPosition.x, yPos);
                        competitionMessageButtons[i].GetComponent<RectTransform>().anchoredPosition = newPos;
                    }
                }
            }

            if (!MenuCanvasController.instance.messagePage.activeSelf)
            {
                scrollRect.verticalNormalizedPosition = 1;
            }
            else
            {
                scrollRect.verticalNormalizedPosition = scrollPosition;
            }
        }
        else
        {
            for (int i = 0; i < competitionMessageButtons.Count; i++)
            {
                Destroy(competitionMessageButtons[i].gameObject);
            }
            competitionMessageButtons.Clear();
        }

        return competitionMessageButtons;
    }
    /// <summary>
    /// Same algorithm as MakeMessageButtonObjects, applied to the follower panel, centre anchor and
    /// list.
    /// </summary>
    public List<Button> MakeFollowerMessageButtonObjects(int count)
    {
        if (count > 0)
        {
            float scrollPosition = scrollRect.verticalNormalizedPosition;

            float panelHeight = buttonHeight * count + (count + 1) * (betweenButtonGap);
            followScrollRectTransform.offsetMin = new Vector2(followScrollRectTransform.offsetMin.x, -panelHeight / 2);
            followScrollRectTransform.offsetMax = new Vector2(followScrollRectTransform.offsetMax.x, panelHeight / 2);

            int delta = count - followMessageButtons.Count;
            if (delta > 0)
            {
                if (followMessageButtons.Count > 0)
                {
                    for (int i = 0; i < followMessageButtons.Count; i++)
                    {
                        float yPos = followCenterPos.anchoredPosition.y + panelHeight * 0.5f - ((betweenButtonGap * (i + 1)) + (buttonHeight * (i + 0.5f)));
                        Vector2 newPos = new Vector2(followCenterPos.anchoredPosition.x, yPos);
                        followMessageButtons[i].GetComponent<RectTransform>().anchoredPosition = newPos;
                    }
                }

                // add butons
                for (int i = followMessageButtons.Count; i < count; i++)
                {
                    float yPos = followCenterPos.anchoredPosition.y + panelHeight * 0.5f - ((betweenButtonGap * (i + 1)) + (buttonHeight * (i + 0.5f)));
                    Vector2 newPos = new Vector2(followCenterPos.anchoredPosition.x, yPos);

                    GameObject newMessageButton = Instantiate(messageButton.gameObject);
                    newMessageButton.transform.SetParent(followerMessagesScrollPanel);
                    newMessageButton.transform.GetComponent<RectTransform>().localScale = Vector3.one;
                    newMessageButton.transform.GetComponent<RectTransform>().anchoredPosition = newPos;

                    followMessageButtons.Add(newMessageButton.GetComponent<Button>());
                }
            }
            else if (delta < 0)
            {
                int absDelta = Mathf.Abs(delta);
                for (int i = absDelta; i > 0; i--)
                {
                    Destroy(followMessageButtons[followMessageButtons.Count - 1].gameObject);
                    followMessageButtons.RemoveAt(followMessageButtons.Count - 1);
                }

                if (followMessageButtons.Count > 0)
                {
                    for (int i = 0; i < followMessageButtons.Count; i++)
                    {
                        float yPos = followCenterPos.anchoredPosition.y + panelHeight * 0.5f - ((betweenButtonGap * (i + 1)) + (buttonHeight * (i + 0.5f)));
                        Vector2 newPos = new Vector2(followCenterPos.anchoredPosition.x, yPos);
                        followMessageButtons[i].GetComponent<RectTransform>().anchoredPosition = newPos;
                    }
                }
            }

            if (!MenuCanvasController.instance.messagePage.activeSelf)
            {
                scrollRect.verticalNormalizedPosition = 1;
            }
            else
            {
                scrollRect.verticalNormalizedPosition = scrollPosition;
            }
        }
        else
        {
            for (int i = 0; i < followMessageButtons.Count; i++)
            {
                Destroy(followMessageButtons[i].gameObject);
            }

            followMessageButtons.Clear();
        }

        return followMessageButtons;
    }

    /// <summary>
    /// Only switches visibility; the text is set by the tab handlers or by the two Show methods
    /// below, and those do not change visibility.
    /// </summary>
    public void ActiveMessageStatus(bool active)
    {
        messageStatusText.gameObject.SetActive(active);
    }
    /// <summary>
    /// Replaces the status text but leaves it hidden if ActiveMessageStatus(false) was the last
    /// call.
    /// </summary>
    public void ShowNoNetMessage()
    {
        messageStatusText.text = Fa.faConvert(noNet);
    }
    public void ShowNoNewMessage()
    {
        messageStatusText.text = Fa.faConvert(noMessage);
    }
}
/// <summary>
/// Data shapes filled by JsonUtility.FromJson in MessageButtonsController; JsonUtility matches JSON
/// keys to these public fields by exact name, so renaming a field such as reward_id stops that key
/// from being read.
/// </summary>
[System.Serializable]
class CompetitionResult
{
    public string title;
    public string opponentName;
    public string myName;
    public string opponentScore;
    public string myScore;
    public string opponentRank;
    public string myRank;
    /// <summary>
    /// Car indexes passed to CarsImageController.instance.GetCarImage to pick the picture for each
    /// side.
    /// </summary>
    public int opponentCar;
    public int myCar;
    public string rewardMessage;
    /// <summary>
    /// When true, the result view also gets a reward button tied to reward_id.
    /// </summary>
    public bool isReward;
    public string reward_id;

}
[System.Serializable]
class CompetitionInvite
{
    public string imageLink;
    public string inviterName;
    public string inviterLevel;
    public string scoreRange;
    public string coinRewardAmount;
    public string expRewardAmount;
    public string competitionId;
    public string exactScore;
    /// <summary>
    /// random_seed and carNumber go, along with competitionId, inviterName and exactScore, to the
    /// invite button set up in MessageButtonsController.
    /// </summary>
    public int random_seed;
    public int carNumber;
    public bool acceptBefore;
}
[System.Serializable]
class LeaderboardReward
{
    /// <summary>
    /// An imageLink that is empty or "-1" means no picture is fetched; coinCount is passed on as a
    /// string.
    /// </summary>
    public string imageLink;
    public string rewardMessage;
    public string coinCount;
    public string reward_id;
}
/// <summary>
/// A text of "not_found" selects the big-image layout, and an imageLink of "not_found" skips the
/// picture download.
/// </summary>
[System.Serializable]
class SystemMessage
{
    public string title;
    public string link;
    public string text;
    public string imageLink;
}
/// <summary>
/// An imageLink that is empty or "-1" means the text-only follow view is used.
/// </summary>
[System.Serializable]
class FollowFriend
{
    public string imageLink;
    public string name;
    public string description;
    public string player_id;
}
