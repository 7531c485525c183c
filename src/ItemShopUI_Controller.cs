/*
 * Switches the item shop between three tabs, each pairing a panel with a button animator. Every
 * Open method first hides all three panels via CloseAllTabs, fires activeTabTrigger on its own
 * button animator and deactiveTabTrigger on the other two, then shows its own panel. After any tab
 * click, exactly one of the three panels is left visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemShopUI_Controller : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake to the instance that awoke last, so other scripts can open a tab through
	/// it without holding a reference.
	/// </summary>
	public static ItemShopUI_Controller instance;
	public GameObject itemTabPanel;
	public GameObject cassetTabPanel;
	public GameObject telvelinMarketPanel;

	[Space(8)]
	public Button itemTabButton;
	public Button cassetTabButton;
	public Button telvelinMarketButton;
	
	[Space(8)]
	public Animator itemButtonAnim;
	public Animator cassetButtonAnim;
	public Animator telvelinMarketButtonAnim;

	[Space(8)]
	public string activeTabTrigger;
	public string deactiveTabTrigger;

	void Awake(){
		instance = this;
	}

	void Start () {
		
		itemTabButton.onClick.AddListener (OpenItemTab);
		cassetTabButton.onClick.AddListener (OpenCassetTab);
		telvelinMarketButton.onClick.AddListener (OpenTelvelinMarketTab);

	}

	void CloseAllTabs(){
		itemTabPanel.SetActive (false);
		cassetTabPanel.SetActive (false);
		telvelinMarketPanel.SetActive (false);
	}

	public void OpenItemTab(){

		CloseAllTabs ();

		itemButtonAnim.SetTrigger (activeTabTrigger);
		cassetButtonAnim.SetTrigger (deactiveTabTrigger);
		telvelinMarketButtonAnim.SetTrigger (deactiveTabTrigger);

		itemTabPanel.SetActive (true);

	}

	public void OpenCassetTab(){

		CloseAllTabs ();

		itemButtonAnim.SetTrigger (deactiveTabTrigger);
		cassetButtonAnim.SetTrigger (activeTabTrigger);
		telvelinMarketButtonAnim.SetTrigger (deactiveTabTrigger);

		cassetTabPanel.SetActive (true);

	}

	public void OpenTelvelinMarketTab(){

		CloseAllTabs ();

		itemButtonAnim.SetTrigger (deactiveTabTrigger);
		cassetButtonAnim.SetTrigger (deactiveTabTrigger);
		telvelinMarketButtonAnim.SetTrigger (activeTabTrigger);

		telvelinMarketPanel.SetActive (true);

	}

}
