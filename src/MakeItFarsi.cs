/*
 * On each enable, replaces the attached Text component's text with its Fa.faConvert result.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[ExecuteInEditMode]
public class MakeItFarsi : MonoBehaviour {
    Text textComp;

    void OnEnable()
    {
        textComp = GetComponent<Text>();
        textComp.text = Fa.faConvert(textComp.text);
    }
}
