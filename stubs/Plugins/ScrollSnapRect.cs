// Stands in for ScrollSnapRect, a swipe-snap page view script: CurrentPage is the page (child of its ScrollRect's content)
// in view (its own child when it has no ScrollRect), moved one page at a time by the next/previous page buttons that
// call NextScreen and PreviousScreen.
using UnityEngine;
using UnityEngine.UI;

public class ScrollSnapRect : MonoBehaviour
{
	public int CurrentPage { get; private set; }

	ScrollRect scrollRect;

	void Awake()
	{
		scrollRect = GetComponent<ScrollRect>();
	}

	public void NextScreen() { SetPage(CurrentPage + 1); }

	public void PreviousScreen() { SetPage(CurrentPage - 1); }

	void SetPage(int page)
	{
		Transform content = scrollRect != null && scrollRect.content != null ? scrollRect.content : transform;
		CurrentPage = Mathf.Clamp(page, 0, content.childCount - 1);
	}
}

// The game's copy of the script for the driver pages.
public class ScrollSnapRect_Driver : ScrollSnapRect { }
