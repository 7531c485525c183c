/*
 * Switches between three tabs on the more page, where each tab has its own GameObject, button and
 * Animator. Start registers the instance and wires each button to its Open method. Opening a tab
 * closes all tabs through CloseAllTabs and fires the shared activate trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class MorePageController : MonoBehaviour 
{
	public static MorePageController instance;

	public GameObject settingTabObject;
	public GameObject contactTabObject;
	public GameObject developerTabObject;

	[Space(8)]
	public Button settingButton;
	public Button contactbutton;
	public Button developerButton;

	[Space(8)]
	public Animator settingAnim;
	public Animator contactAnim;
	public Animator developerAnim;

	[Space(8)]
	public string tabActiveTrigger;
	public string tabDeactiveTrigger;

	void Start()
	{
		instance = this;

		settingButton.onClick.AddListener(OpenSettingTab);
		contactbutton.onClick.AddListener(OpenContactTab);
		developerButton.onClick.AddListener(OpenDeveloperTab);
	}


	public void CloseAllTabs()
	{
		settingAnim.SetTrigger(tabDeactiveTrigger);
		contactAnim.SetTrigger(tabDeactiveTrigger);
		developerAnim.SetTrigger(tabDeactiveTrigger);

		settingTabObject.SetActive(false);
		contactTabObject.SetActive(false);
		developerTabObject.SetActive(false);

	}

	public void OpenSettingTab()
	{
		// If the tab is already visible, CloseAllTabs is skipped and only the activate trigger
		// fires again.
		if(settingTabObject.activeSelf == false)
		{
			CloseAllTabs();

			settingTabObject.SetActive(true);
		}
		settingAnim.SetTrigger(tabActiveTrigger);
	}
	public void OpenContactTab()
	{
		if(contactTabObject.activeSelf == false)
		{
			CloseAllTabs();

			ContactUs_UI.instance.ManageSocialMedia_UI();

			contactTabObject.SetActive(true);
		}
		contactAnim.SetTrigger(tabActiveTrigger);
	}
	public void OpenDeveloperTab()
	{
		// Unlike the other two, this always closes every tab first, which deactivates the
		// developer tab, so the check below always passes.
		CloseAllTabs();

		developerAnim.SetTrigger(tabActiveTrigger);
		if(developerTabObject.activeSelf == false)
		{	
			developerTabObject.SetActive(true);
		}
	}
}
