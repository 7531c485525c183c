/*
 * Holds menu tutorial steps configured as Tutui entries and switches them on or off by tag.
 * Activating a step locks its listed buttons, hides its listed objects, hooks the caller's end
 * action to the step's button, moves the shared notifier onto the step and shows the description.
 * Deactivating undoes all of this except the text panel. A single notifier and text panel serve
 * every step.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable]
public class Tutui
{
    /// <summary>
    /// Lookup key; both lookups scan from the end of the array, so if tags repeat, the last entry
    /// wins.
    /// </summary>
    public string tag;
    [Space(9)]
    public Button actionButton;
    public Transform notifierPos;
    [Space(9)]
    public Button[] unInteractableButtons;
    public GameObject[] disableObjects;
    [Space(9)]
    [TextArea]
    public string description;
    /// <summary>
    /// Kept so DeactiveStep can remove exactly the listener that ActiveStep added.
    /// </summary>
    [HideInInspector]
    public UnityAction endAction;

    /// <summary>
    /// Set by ActiveStep; DeactiveStep undoes a step only while this is true.
    /// </summary>
    [HideInInspector]
    public bool isActive;
}

public class UserInterfaceTutorial : MonoBehaviour
{
    public static UserInterfaceTutorial instance;

    public Tutui[] uiTutSteps;

    [Space(9)]
    public GameObject textFieldPanel;
    public Text textField;

    [Space(9)]
    public GameObject notifierObject;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Returns false and changes nothing when no tag matches. Null entries in the button and object
    /// arrays are skipped, but actionButton is used unchecked.
    /// </summary>
    public bool ActiveStep(string stepTag, UnityAction endAction)
    {
        for (int i = uiTutSteps.Length - 1; i >= 0; i--)
        {
            if (uiTutSteps[i].tag == stepTag)
            {
                for (int j = uiTutSteps[i].unInteractableButtons.Length - 1; j >= 0; j--)
                {
                    if (uiTutSteps[i].unInteractableButtons[j] != null)
                    {
                        uiTutSteps[i].unInteractableButtons[j].interactable = false;
                    }
                }
                for (int k = uiTutSteps[i].disableObjects.Length - 1; k >= 0; k--)
                {
                    if (uiTutSteps[i].disableObjects[k] != null)
                    {
                        uiTutSteps[i].disableObjects[k].SetActive(false);
                    }
                }
                uiTutSteps[i].endAction = endAction;
                uiTutSteps[i].actionButton.onClick.AddListener(endAction);

                if (notifierObject != null && uiTutSteps[i].notifierPos != null)
                {
                    notifierObject.transform.position = uiTutSteps[i].notifierPos.position;
                    notifierObject.SetActive(true);
                    // Positioned first, then reparented to the step's transform, so the notifier
                    // keeps that position and follows the element.
                    notifierObject.transform.parent = uiTutSteps[i].notifierPos;
                }

                // With an empty description, the text panel is left as it was, neither shown nor
                // hidden.
                if (!string.IsNullOrEmpty(uiTutSteps[i].description))
                {
                    textField.text = Fa.faConvert(uiTutSteps[i].description);
                    textFieldPanel.SetActive(true);
                }

                uiTutSteps[i].isActive = true;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns false for an unknown tag or a step that is not active. The description panel and
    /// text are left as they are.
    /// </summary>
    public bool DeactiveStep(string stepTag)
    {
        for (int i = uiTutSteps.Length - 1; i >= 0; i--)
        {
            if (uiTutSteps[i].tag == stepTag)
            {
                if (uiTutSteps[i].isActive)
                {
                    for (int j = uiTutSteps[i].unInteractableButtons.Length - 1; j >= 0; j--)
                    {
                        if (uiTutSteps[i].unInteractableButtons[j] != null)
                        {
                            uiTutSteps[i].unInteractableButtons[j].interactable = true;
                        }
                    }
                    for (int k = uiTutSteps[i].disableObjects.Length - 1; k >= 0; k--)
                    {
                        if (uiTutSteps[i].disableObjects[k] != null)
                        {
                            uiTutSteps[i].disableObjects[k].SetActive(true);
                        }
                    }
                    uiTutSteps[i].actionButton.onClick.RemoveListener(uiTutSteps[i].endAction);

                    if (notifierObject != null)
                    {
                        notifierObject.SetActive(false);
                    }
                    uiTutSteps[i].isActive = false;
                    return true;
                }
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Reopens the panel with whatever text the last described step set.
    /// </summary>
    public void OpenDescription()
    {
        textFieldPanel.SetActive(true);
    }
}
