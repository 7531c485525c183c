/*
 * Fills and shows one shared info panel for six power-up items. Start wires each item's button to
 * an Open method. Each Open method writes that item's sprite into itemImage, passes its caption
 * and description through Fa.faConvert into the two Text fields, then activates itemInfoPanel, so
 * the panel shows whichever item was opened last. ClosePanel only hides the panel and leaves the
 * last item's content in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemsInfoPanel_Controller : MonoBehaviour {

	/// <summary>
	/// The single panel reused by all six Open methods; it is shown and hidden as a whole rather
	/// than per item.
	/// </summary>
	public GameObject itemInfoPanel;

	[Space(8)]
	public Image itemImage;
	
	[Space(8)]
	public Text titleText;
	public Text descriptionText;

	[Space(8)]
	public Button closePanelButton;
	public Button openLiveButton;
	public Button openComboPlusButton;
	public Button openSlowMoButton;
	public Button openMagnetButton;
	public Button openNitroButton;
	public Button openSuperPowerButton;

	/// <summary>
	/// Each item gets its own sprite, caption and description from the inspector; TextArea only
	/// changes how the description field is edited there.
	/// </summary>
	[Space(8)]
	public Sprite liveIconSpr;
	public string liveCaption;
	[TextArea]
	public string liveDescription;

	[Space(8)]
	public Sprite slowMoSpr;
	public string slowMoCaption;
	[TextArea]
	public string slowMoDescription;
	
	[Space(8)]
	public Sprite comboPlusSpr;
	public string comboPlusCaption;
	[TextArea]
	public string comboPlusDescription;

	[Space(8)]
	public Sprite nitroIconSpr;
	public string nitroCaption;
	[TextArea]
	public string nitroDescription;

	[Space(8)]
	public Sprite superPowerIconSpr;
	public string superPowerCaption;
	[TextArea]
	public string superPowerDescription;

	[Space(8)]
	public Sprite magnetIconSpr;
	public string magnetCaption;
	[TextArea]
	public string magnetDescription;

	/// <summary>
	/// Each button gets its listener once here, and every listener ends by activating the same
	/// itemInfoPanel.
	/// </summary>
	void Start () {
		
		closePanelButton.onClick.AddListener (ClosePanel);
		openLiveButton.onClick.AddListener (OpenLiveInfo);
		openComboPlusButton.onClick.AddListener (OpenComboPlusInfo);
		openSlowMoButton.onClick.AddListener (OpenSlowMoInfo);
		openMagnetButton.onClick.AddListener (OpenMagnetInfo);
		openNitroButton.onClick.AddListener (OpenNitroInfo);
		openSuperPowerButton.onClick.AddListener (OpenSuperPowerInfo);

	}

	public void ClosePanel(){
		itemInfoPanel.SetActive (false);
	}

	/// <summary>
	/// Content is written before SetActive(true), so the panel does not appear still showing the
	/// previously opened item.
	/// </summary>
	public void OpenLiveInfo(){

		itemImage.sprite = liveIconSpr;
		titleText.text = Fa.faConvert (liveCaption);
		descriptionText.text = Fa.faConvert (liveDescription);

		itemInfoPanel.SetActive (true);

	}

	public void OpenComboPlusInfo(){
		
		itemImage.sprite = comboPlusSpr;
		titleText.text = Fa.faConvert (comboPlusCaption);
		descriptionText.text = Fa.faConvert (comboPlusDescription);

		itemInfoPanel.SetActive (true);

	}

	public void OpenSlowMoInfo(){
		
		itemImage.sprite = slowMoSpr;
		titleText.text = Fa.faConvert (slowMoCaption);
		descriptionText.text = Fa.faConvert (slowMoDescription);

		itemInfoPanel.SetActive (true);

	}

	public void OpenMagnetInfo(){
		
		itemImage.sprite = magnetIconSpr;
		titleText.text = Fa.faConvert (magnetCaption);
		descriptionText.text = Fa.faConvert (magnetDescription);

		itemInfoPanel.SetActive (true);

	}

	public void OpenNitroInfo(){
		
		itemImage.sprite = nitroIconSpr;
		titleText.text = Fa.faConvert (nitroCaption);
		descriptionText.text = Fa.faConvert (nitroDescription);

		itemInfoPanel.SetActive (true);

	}

	public void OpenSuperPowerInfo(){
		
		itemImage.sprite = superPowerIconSpr;
		titleText.text = Fa.faConvert (superPowerCaption);
		descriptionText.text = Fa.faConvert (superPowerDescription);

		itemInfoPanel.SetActive (true);

	}

}
