/*
 * Disables purchased items in the market screen. Each item has an Image, a Text and a Button
 * assigned in the Inspector, and its UnActive method darkens the image with darkColor, empties the
 * text and makes the button non-interactable. The static instance set in Awake lets
 * TelvelinMarketOnEnable call these methods without holding a reference. Every method needs its
 * three fields assigned, or it throws a NullReferenceException when that item is disabled. Nothing
 * here restores an item, so once disabled it stays that way.
 */
using UnityEngine;
using UnityEngine.UI;

public class TelvelinMarketUI : MonoBehaviour {

	public static TelvelinMarketUI  instance;

	/// <summary>
	/// Tint applied to each disabled item's image; only the color changes and the sprite stays as
	/// it is.
	/// </summary>
	public Color32  darkColor;
	/// <summary>
	/// The Image, Text and Button groups below run in parallel: fields with the same name prefix
	/// belong to one item, and each UnActive method uses exactly one such triple.
	/// </summary>
	[Space (10f)]
	public Image parentPrayImage;
	public Image boopalorImage;
	public Image conditionarImage;
	public Image providenceImage;
	public Image fastfuriousImage;
	public Image attractiveGodImage;
	public Image fuelCartImage;
	public Image bernardWatchImage;
	public Image adsLoverImage;
	public Image expressMailImage;
	public Image kingCassetImage;
	public Image donateImage;
	public Image spidermanPaImage;
	public Image undertakerPaImage;
	public Image batmanPaImage;
	public Image sonicPaImage;
	public Image marioPaImage;
	public Image pinkpantherPaImage;
	public Image raphaelPaImage;
	public Image nmdPaImage;

	/// <summary>
	/// Item labels, set to an empty string when their item is disabled.
	/// </summary>
	[Space (10f)]
	public Text parentPrayText;
	public Text boopalorText;
	public Text conditionarText;
	public Text providenceText;
	public Text fastfuriousText;
	public Text attractiveGodText;
	public Text fuelCartText;
	public Text bernardWatchText;
	public Text adsLoverText;
	public Text expressMailText;
	public Text kingCassetText;
	public Text donateText;
	public Text spidermanPaText;
	public Text undertakerPaText;
	public Text batmanPaText;
	public Text sonicPaText;
	public Text marioPaText;
	public Text pinkpantherPaText;
	public Text raphaelPaText;
	public Text nmdPaText;

	/// <summary>
	/// Item buttons; setting interactable to false blocks clicks but leaves the button visible.
	/// </summary>
	[Space (10f)]
	public Button parentPrayButton;
	public Button boopalorButton;
	public Button conditionarButton;
	public Button providenceButton;
	public Button fastfuriousButton;
	public Button attractiveGodButton;
	public Button fuelCartButton;
	public Button bernardWatchButton;
	public Button adsLoverButton;
	public Button expressMailButton;
	public Button kingCassetButton;
	public Button donateButton;
	public Button spidermanPaButton;
	public Button undertakerPaButton;
	public Button batmanPaButton;
	public Button sonicPaButton;
	public Button marioPaButton;
	public Button pinkpantherPaButton;
	public Button raphaelPaButton;
	public Button nmdPaButton;
	
	private void Awake () 
	{
		// Overwritten by each instance that wakes, so only one market UI should exist at a time.
		// TelvelinMarketOnEnable reads it.
		instance = this;
	}
	
	
	
	/// <summary>
	/// Shows the pattern every method below shares: the image turns darkColor, the text becomes
	/// empty and the button stops reacting. Calling it a second time leaves the same state.
	/// </summary>
	public void UnActiveParentsPray()
	{        
		parentPrayImage.color = darkColor;
		parentPrayText.text = "";
		parentPrayButton.interactable = false;
	}
	
	public void UnActiveBoopalor()
	{        
		boopalorImage.color = darkColor;
		boopalorText.text = "";
		boopalorButton.interactable = false;
	}
	
	public void UnActiveConditionar()
	{        
		conditionarImage.color = darkColor;
		conditionarText.text = "";
		conditionarButton.interactable = false;
	}
	
	public void UnActiveProvidence()
	{        
		providenceImage.color = darkColor;
		providenceText.text = "";
		providenceButton.interactable = false;
	}
	
	public void UnActiveFastfurious()
	{        
		fastfuriousImage.color = darkColor;
		fastfuriousText.text = "";
		fastfuriousButton.interactable = false;
	}
	public void UnActiveAttractiveGod()
	{        
		attractiveGodImage.color = darkColor;
		attractiveGodText.text = "";
		attractiveGodButton.interactable = false;
	}
	
	public void UnActiveFuelCart()
	{        
		fuelCartImage.color = darkColor;
		fuelCartText.text = "";
		fuelCartButton.interactable = false;
	}
	
	public void UnActiveBernardWatch()
	{        
		bernardWatchImage.color = darkColor;
		bernardWatchText.text = "";
		bernardWatchButton.interactable = false;
	}
	public void UnActiveAdsLover()
	{        
		adsLoverImage.color = darkColor;
		adsLoverText.text = "";
		adsLoverButton.interactable = false;
	}
	
	public void UnActiveExpressMail()
	{        
		expressMailImage.color = darkColor;
		expressMailText.text = "";
		expressMailButton.interactable = false;
	}
	
	/// <summary>
	/// Emptying the text hides the label while keeping the Text component enabled.
	/// </summary>
	public void UnActiveKingCasset()
	{        
		kingCassetImage.color = darkColor;
		kingCassetText.text = "";
		kingCassetButton.interactable = false;
	}
	
	public void UnActiveDonate()
	{        
		donateImage.color = darkColor;
		donateText.text = "";
		donateButton.interactable = false;
	}

	/// <summary>
	/// The passenger items start here; their fields carry the Pa suffix and go through the same
	/// three steps.
	/// </summary>
	public void UnActiveSpidermanPa()
	{        
		spidermanPaImage.color = darkColor;
		spidermanPaText.text = "";
		spidermanPaButton.interactable = false;
	}
	
	public void UnActiveUndertakerPa()
	{        
		undertakerPaImage.color = darkColor;
		undertakerPaText.text = "";
		undertakerPaButton.interactable = false;
	}
	
	public void UnActiveBatmanPa()
	{        
		batmanPaImage.color = darkColor;
		batmanPaText.text = "";
		batmanPaButton.interactable = false;
	}
	
	public void UnActiveSonicPa()
	{        
		sonicPaImage.color = darkColor;
		sonicPaText.text = "";
		sonicPaButton.interactable = false;
	}
	
	public void UnActiveMarioPa()
	{        
		marioPaImage.color = darkColor;
		marioPaText.text = "";
		marioPaButton.interactable = false;
	}
	
	public void UnActiveRaphaelPa()
	{        
		raphaelPaImage.color = darkColor;
		raphaelPaText.text = "";
		raphaelPaButton.interactable = false;
	}
	
	public void UnActivePinkPantherPa()
	{        
		pinkpantherPaImage.color = darkColor;
		pinkpantherPaText.text = "";
		pinkpantherPaButton.interactable = false;
	}
	
	/// <summary>
	/// Uses the nmdPa fields for the item whose flag is noMoreDollPassenger.
	/// </summary>
	public void UnActiveNMDPa()
	{        
		nmdPaImage.color = darkColor;
		nmdPaText.text = "";
		nmdPaButton.interactable = false;
	}
}
