/*
 * Lays out flier-status entries as copies of one prefab stacked vertically in a scroll panel,
 * reusing the copies from earlier calls. MakeFlierStatusObjects(count) sets the panel height for
 * count entries, adds or removes copies only at the end of the list, moves every remaining copy to
 * its slot, and scrolls back to the top. A count of zero or less destroys all copies and fills
 * noteText from noFlierFaText. Start caches the panel's RectTransform and the prefab height, so it
 * has to run before the first call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FliersStatus_UI : MonoBehaviour
{
    #region VARIABLES
    /// <summary>
    /// Set in Awake, so other code can reach the component without a reference.
    /// </summary>
    public static FliersStatus_UI instance;
    public Transform scrollPanel;
    public ScrollRect scrollRect;
    /// <summary>
    /// Its anchoredPosition gives the x of every entry and the y around which the stack is
    /// centered.
    /// </summary>
    public RectTransform centerPos;
    [Space(8)]
    public int betweenButtonGap;
    [Space(8)]
    public GameObject flierStatusObject;
    [Space(8)]
    public GameObject loadingPanel;
    [Space(8)]
    public Text noteText;
    public string noFlierFaText;
    RectTransform scrollRectTransform;
    float fliersObjectHeight;
    /// <summary>
    /// Holds the entries in top-to-bottom slot order. The method returns this list object itself,
    /// so a list held by a caller changes on later calls.
    /// </summary>
    List<Transform> existFlierStatusObjects = new List<Transform>();
    #endregion

    #region UNITY
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        scrollRectTransform = scrollPanel.GetComponent<RectTransform>();
        fliersObjectHeight = flierStatusObject.transform.GetComponent<RectTransform>().rect.height;
    }
    #endregion

    #region FUNCTIONS
    public List<Transform> MakeFlierStatusObjects(int count)
    {
        if (count > 0)
        {
            // The panel is resized symmetrically around its anchors. For example, height 80, gap
            // 20 and count 2 give 80*2 + 3*20 = 220, so the bottom offset is -110 and the top
            // offset is +110.
            float scrollRectTransformHeight = (fliersObjectHeight * count) + ((count + 1) * betweenButtonGap);
            scrollRectTransform.offsetMin = new Vector2(scrollRectTransform.offsetMin.x, -scrollRectTransformHeight / 2);
            scrollRectTransform.offsetMax = new Vector2(scrollRectTransform.offsetMax.x, scrollRectTransformHeight / 2);
            int increament = count - existFlierStatusObjects.Count;

            // No branch runs when count matches the current size, leaving the earlier positions,
            // which still fit because the height is unchanged.
            if (increament > 0)
            {
                if (existFlierStatusObjects.Count > 0)
                {
                    for (int i = 0; i < existFlierStatusObjects.Count; i++)
                    {
                        // Existing entries must move because the panel height changed. For slot i
                        // the y is center + half height - (i+1) gaps - (i+0.5) heights; with the
                        // numbers above, slot 0 gets 110 - 20 - 40 = 50 and slot 1 gets 110 - 40 -
                        // 120 = -50.
                        float newY = (centerPos.anchoredPosition.y + (scrollRectTransformHeight * .5f)) - ((betweenButtonGap * (i + 1)) + fliersObjectHeight * (i + .5f));
                        Vector2 newPos = new Vector2(centerPos.anchoredPosition.x, newY);
                        existFlierStatusObjects[i].GetComponent<RectTransform>().anchoredPosition = newPos;
                    }
                }

                for (int i = existFlierStatusObjects.Count; i < count; i++)
                {

                    float newY = (centerPos.anchoredPosition.y + (scrollRectTransformHeight * .5f)) - ((betweenButtonGap * (i + 1)) + fliersObjectHeight * (i + .5f));

                    Vector2 newPos = new Vector2(centerPos.anchoredPosition.x, newY);
                    GameObject newFlierStatusObject = Instantiate(flierStatusObject);
                    newFlierStatusObject.transform.SetParent(scrollPanel);
                    // The copy keeps its world scale through SetParent, so the local scale is
                    // forced back to one.
                    newFlierStatusObject.transform.GetComponent<RectTransform>().localScale = Vector3.one;
                    newFlierStatusObject.transform.GetComponent<RectTransform>().anchoredPosition = newPos;

                    existFlierStatusObjects.Add(newFlierStatusObject.GetComponent<Transform>());
                }

            }
            else if (increament < 0)
            {
                int removeCount = Mathf.Abs(increament);
                // Entries are destroyed from the end, so slots 0 to count-1 keep their objects.
                for (int i = removeCount; i > 0; i--)
                {
                    Destroy(existFlierStatusObjects[existFlierStatusObjects.Count - 1].gameObject);
                    existFlierStatusObjects.RemoveAt(existFlierStatusObjects.Count - 1);
                }

                if (existFlierStatusObjects.Count > 0)
                {
                    for (int i = 0; i < existFlierStatusObjects.Count; i++)
                    {
                        float newY = (centerPos.anchoredPosition.y + (scrollRectTransformHeight * .5f)) - ((betweenButtonGap * (i + 1)) + fliersObjectHeight * (i + .5f));
                        Vector2 newPos = new Vector2(centerPos.anchoredPosition.x, newY);
                        existFlierStatusObjects[i].GetComponent<RectTransform>().anchoredPosition = newPos;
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
            // Every copy is destroyed and the list is cleared, so a later positive count rebuilds
            // from an empty list.
            for (int i = 0; i < existFlierStatusObjects.Count; i++)
            {
                Destroy(existFlierStatusObjects[i].gameObject);
            }
            existFlierStatusObjects.Clear();
        }
        return existFlierStatusObjects;
    }

    public void ActiveLoadingPanel(bool active)
    {
        loadingPanel.SetActive(active);
    }

    #endregion
}
