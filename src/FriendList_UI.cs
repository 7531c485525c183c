/*
 * Shows the friend list as a stack of copies of friendPanel in a scroll panel, reusing copies
 * across calls. MakeButton(count) clears the note, sizes the panel for count buttons, grows or
 * shrinks the copies at the end, realigns all remaining copies from the top, and scrolls to the
 * top. With a count of zero or less, all copies are destroyed and the note shows noFriendFa. The
 * layout depends on the RectTransform and button height that Start caches, so Start must run
 * first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FriendList_UI : MonoBehaviour
{
    #region VARIABLES
    /// <summary>
    /// Assigned in Awake and used as the shared access point to this panel.
    /// </summary>
    public static FriendList_UI instance;
    public Transform scrollPanel;
    public ScrollRect scrollRect;
    /// <summary>
    /// Supplies the x of every button and the vertical center of the stacked list.
    /// </summary>
    public RectTransform centerPos;
    [Space(8)]
    public int betweenButtonGap;
    [Space(8)]
    public GameObject friendPanel;
    [Space(8)]
    public GameObject loadingPanel;
    [Space(8)]
    public Text noteText;
    public string noFriendFa;
    /// <summary>
    /// Taken from the friendPanel prefab in Start. A value of zero here would make the panel only
    /// as tall as its gaps.
    /// </summary>
    float buttonHeight;
    RectTransform scrollRectTransform;
    /// <summary>
    /// Holds the buttons in top-to-bottom order, reused between calls and returned as the same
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
        buttonHeight = friendPanel.transform.GetComponent<RectTransform>().rect.height;
    }
    #endregion 

    #region FUNCTIONS
    public List<Transform> MakeButton(int count)
    {
        // The note is cleared before the count check, so the empty branch below is the only place
        // that sets it.
        noteText.text = string.Empty;
        if (count > 0)
        {
            // The height covers count buttons and count+1 gaps. For example, button 60, gap 15 and
            // count 4 give 240 + 75 = 315, so the offsets become -157.5 and +157.5.
            float scrollRectTransformHeight = (buttonHeight * count) + ((count + 1) * betweenButtonGap);
            scrollRectTransform.offsetMin = new Vector2(scrollRectTransform.offsetMin.x, -scrollRectTransformHeight / 2);
            scrollRectTransform.offsetMax = new Vector2(scrollRectTransform.offsetMax.x, scrollRectTransformHeight / 2);
            int increament = count - existFriendButtons.Count;
            
            // When the count is unchanged, no button is added, removed or moved.
            if (increament > 0)
            {
                if (existFriendButtons.Count > 0)
                {
                    for (int i = 0; i < existFriendButtons.Count; i++)
                    {
                        // For slot i the y is center + half height - (i+1) gaps - (i+0.5) buttons.
                        // With the numbers above, slot 0 is 157.5 - 15 - 30 = 112.5 and each later
                        // slot is 75 lower.
                        float newY = (centerPos.anchoredPosition.y + (scrollRectTransformHeight * .5f)) - ((betweenButtonGap * (i + 1)) + buttonHeight * (i + .5f));
                        Vector2 newPos = new Vector2(centerPos.anchoredPosition.x, newY);
                        existFriendButtons[i].GetComponent<RectTransform>().anchoredPosition = newPos;
                    }
                }

                for (int i = existFriendButtons.Count; i < count; i++)
                {
                    
                    float newY = (centerPos.anchoredPosition.y + (scrollRectTransformHeight * .5f)) - ((betweenButtonGap * (i + 1)) + buttonHeight * (i + .5f));
                   
                    Vector2 newPos = new Vector2(centerPos.anchoredPosition.x, newY);
                    GameObject newFriendButton = Instantiate(friendPanel);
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
                // Buttons are removed from the end, which keeps the order of the ones that stay.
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
            // A value of 1 puts the scroll view at the top.
            scrollRect.verticalNormalizedPosition = 1;

        }
        else
        { 
            noteText.text = Fa.faConvert(noFriendFa);
            // Every button is destroyed and the list is emptied, so the returned list has no
            // entries.
            for (int i = 0; i < existFriendButtons.Count; i++)
            {
                Destroy(existFriendButtons[i].gameObject);
            }
            existFriendButtons.Clear();
        }
        return existFriendButtons;
    }

    public void ActiveLoadingPanel(bool active) {
        loadingPanel.SetActive(active);
    }

    #endregion
}
