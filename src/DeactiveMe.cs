/*
 * Deactive switches off this component's GameObject, which also hides its children.
 */
using Firebase.Messaging;
using UnityEngine;
using UnityEngine.UI;

public class DeactiveMe : MonoBehaviour {
    public void Deactive ()
    {
        gameObject.SetActive(false);
    }
}
