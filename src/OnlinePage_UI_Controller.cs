/*
 * Switches between three tabs (friends, flier list, flier status), each with an Animator that
 * receives the trigger named by activeTabTrigger or deactiveTabTrigger. Opening a tab first closes
 * all tabs, then enables and animates the chosen one and asks its controller to load data. The
 * flier list tab has public and friends sub-lists that can switch without closing the tab.
 */
using UnityEngine;

public class OnlinePage_UI_Controller : MonoBehaviour
{
    public static OnlinePage_UI_Controller instance;
    [Space(8)]
    public GameObject friendListTab;
    public GameObject fliersListTab;
    public GameObject fliersStatusTab;
    [Space(8)]
    public Animator friendListAnim;
    public Animator flierListAnim;
    public Animator flierStatusAnim;
    [Space(8)]
    public Animator publicFlierListAnim;
    public Animator friendFlierListAnim;
    [Space(8)]
    public string activeTabTrigger;
    public string deactiveTabTrigger;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Sends the deactivate trigger to all three tab animators, and to the two sub-list animators
    /// only while the flier list tab is active, then hides every tab object.
    /// </summary>
    public void CloseAllTabs() {
        friendListAnim.SetTrigger(deactiveTabTrigger);
        flierListAnim.SetTrigger(deactiveTabTrigger);
        flierStatusAnim.SetTrigger(deactiveTabTrigger);
        if (fliersListTab.activeSelf)
        {
            publicFlierListAnim.SetTrigger(deactiveTabTrigger);
            friendFlierListAnim.SetTrigger(deactiveTabTrigger);
        }

        friendListTab.SetActive(false);
        fliersListTab.SetActive(false);
        fliersStatusTab.SetActive(false);
    }

    public void OpenFriendList()
    {
        // Nothing happens if the tab is already showing, so repeated clicks do not fetch again.
        if (!friendListTab.activeSelf)
        {
            CloseAllTabs();
            friendListTab.SetActive(true);
            friendListAnim.SetTrigger(activeTabTrigger);
            FriendList.instance.GetFriendList();
        }
    }

    /// <summary>
    /// Closes every tab and shows the friend list tab without firing its animation trigger or
    /// requesting data.
    /// </summary>
    public void ActiveFriendListTab(bool active)
    {
        CloseAllTabs();
        friendListTab.SetActive(true);
 
    }

    public void OpenPublicFlierList()
    {
        // When the flier list tab is already open, only the friends sub-list is animated out,
        // rather than closing every tab.
        if (!fliersListTab.activeSelf)
        {
            CloseAllTabs();
            fliersListTab.SetActive(true);
        }
        else
        {
            friendFlierListAnim.SetTrigger(deactiveTabTrigger);
        }
        // These triggers and the fetch run on every call, even when the public list is already
        // showing.
        flierListAnim.SetTrigger(activeTabTrigger);
        publicFlierListAnim.SetTrigger(activeTabTrigger);
        FliersList_Controller.instance.GetPublicFlierList();
    }
    
    /// <summary>
    /// Mirrors OpenPublicFlierList with the two sub-lists swapped.
    /// </summary>
    public void OpenFriendsFlierList()
    {
        if (!fliersListTab.activeSelf)
        {
            CloseAllTabs();
            fliersListTab.SetActive(true);
        }
        else
        {
            publicFlierListAnim.SetTrigger(deactiveTabTrigger);
        }
        flierListAnim.SetTrigger(activeTabTrigger);
        friendFlierListAnim.SetTrigger(activeTabTrigger);
        FliersList_Controller.instance.GetFriendsFlierList();
    }

    public void OpenFliersStatus()
    {
        // Like the friend list, this does nothing when the status tab is already open.
        if (!fliersStatusTab.activeSelf)
        {
            CloseAllTabs();
            fliersStatusTab.SetActive(true);
            flierStatusAnim.SetTrigger(activeTabTrigger);

            FlierStatusList_Controller.instance.GetFlierStatusList();
        }
    }


}
