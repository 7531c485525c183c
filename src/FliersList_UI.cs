/*
 * Builds a vertical list of copies of the flierObject prefab inside a scroll panel and keeps those
 * copies between calls. MakeFlierObjects(count) resizes the panel to fit count items, creates or
 * destroys only the difference, moves the remaining items into place from the top, then scrolls to
 * the top. A count of zero or less destroys every copy and shows the empty-list note instead.
 * Start must run before the first call, because it caches the panel's RectTransform and the prefab
 * height that the layout uses.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FliersList_UI : MonoBehaviour
{
    #region VARIABLES
    /// <summary>
    /// Assigned in Awake, so it refers to the last component of this type whose Awake has run.
    /// </summary>
    public static FliersList_UI instance;
    public Transform scrollPanel;
    public ScrollRect scrollRect;
    /// <summary>
    /// Only its anchoredPosition is read: x is used for every item, and y is the vertical middle
    /// that the list is centered on.
    /// </summary>
    public RectTransform centerPos;
    [Space(8)]
    public int betweenButtonGap;
    [Space(8)]
    public GameObject flierObject;
    [Space(8)]
    public GameObject loadingPanel;
    [Space(8)]
    public Text noteText;
    public string noFlierFaText;
    RectTransform scrollRectTransform;
    float fliersObjectHeight;
    /// <summary>
    /// Holds the live items in top-to-bottom order. It is reused across calls, and the caller
    /// receives this same list object.
    /// </summary>
    List<Transform> existFlierObjects = new List<Transform>();
    #endregion

    #region UNITY
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
          scrollRectTransform = scrollPanel.GetComponent<RectTransform>();
        // This is read from the prefab itself, so every copy is assumed to share that height.
        fliersObjectHeight = flierObject.transform.GetComponent<RectTransform>().rect.height;
    }
    #endregion

    #region FUNCTIONS
    public List<Transform> MakeFlierObjects(int count)
    {
        if (count > 0)
        {
            // The height is count items plus count+1 gaps, one above each item and one below the
            // last. For example, height 100, gap 10 and count 3 give 340, and the two offsets then
            // put the bottom at -170 and the top at 170 around the anchors.
            float scrollRectTransformHeight = (fliersObjectHeight * count) + ((count + 1) * betweenButtonGap);
            scrollRectTransform.offsetMin = new Vector2(scrollRectTransform.offsetMin.x, -scrollRectTransformHeight / 2);
            scrollRectTransform.offsetMax = new Vector2(scrollRectTransform.offsetMax.x, scrollRectTransformHeight / 2);
            int increament = count - existFlierObjects.Count;
            
            // When count equals the current number of items, neither branch runs and no item
            // moves, since the recomputed height is the same.
            if (increament > 0)
            {
                if (existFlierObjects.Count > 0)
                {
                    for (int i = 0; i < existFlierObjects.Count; i++)
                    {
                        // Item i sits half the panel height above centerPos, minus i+1 gaps and
                        // i+0.5 item heights. With the numbers above, the items land at +110, 0
                        // and -110 around the center.
                        float newY = (centerPos.anchoredPosition.y + (scrollRectTransformHeight * .5f)) - ((betweenButtonGap * (i + 1)) + fliersObjectHeight * (i + .5f));
                        Vector2 newPos = new Vector2(centerPos.anchoredPosition.x, newY);
                        existFlierObjects[i].GetComponent<RectTransform>().anchoredPosition = newPos;
                    }
                }

                for (int i = existFlierObjects.Count; i < count; i++)
                {

                    float newY = (centerPos.anchoredPosition.y + (scrollRectTransformHeight * .5f)) - ((betweenButtonGap * (i + 1)) + fliersObjectHeight * (i + .5f));
 
                    Vector2 newPos = new Vector2(centerPos.anchoredPosition.x, newY);

                    GameObject newFlierObject = Instantiate(flierObject);
                    // SetParent keeps the world transform by default, so the local scale is reset
                    // to one afterward.
                    newFlierObject.transform.SetParent(scrollPanel);
                    newFlierObject.transform.GetComponent<RectTransform>().localScale = Vector3.one;
                    newFlierObject.transform.GetComponent<RectTransform>().anchoredPosition = newPos;

                    existFlierObjects.Add(newFlierObject.GetComponent<Transform>());
                }

            }
            else if (increament < 0)
            {
                int removeCount = Mathf.Abs(increament);
                // Items are removed from the end, so the items that stay keep their index and
                // top-down order.
                for (int i = removeCount; i > 0; i--)
                {
                    Destroy(existFlierObjects[existFlierObjects.Count - 1].gameObject);
                    existFlierObjects.RemoveAt(existFlierObjects.Count - 1);
                }

                if (existFlierObjects.Count > 0)
                {
                    for (int i = 0; i < existFlierObjects.Count; i++)
                    {
                        float newY = (centerPos.anchoredPosition.y + (scrollRectTransformHeight * .5f)) - ((betweenButtonGap * (i + 1)) + fliersObjectHeight * (i + .5f));
                        Vector2 newPos = new Vector2(centerPos.anchoredPosition.x, newY);
                        existFlierObjects[i].GetComponent<RectTransform>().anchoredPosition = newPos;
                    }
                }
            }
            noteText.text = string.Empty;
            // A value of 1 scrolls the view to the top of the list.
            scrollRect.verticalNormalizedPosition = 1; 

        }
        else
        {
            noteText.text = Fa.faConvert(noFlierFaText);
            // Destroy takes effect at the end of the frame, but the list is cleared right away, so
            // the caller gets an empty list.
            for (int i = 0; i < existFlierObjects.Count; i++)
            {
                Destroy(existFlierObjects[i].gameObject);
            }
            existFlierObjects.Clear();
        }
        return existFlierObjects;
    }

    public void ActiveLoadingPanel(bool active)
    {
        loadingPanel.SetActive(active);
    }

    #endregion
}
