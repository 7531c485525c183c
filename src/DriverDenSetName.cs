/*
 * Stores the last awakened instance in a static field and writes a given name into nameText
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class DriverDenSetName : MonoBehaviour
{
    public static DriverDenSetName instance;
    public Text nameText;
    void Awake()
    {
        instance = this;
    }
	public void SetNameTextField(string name)
    {
        nameText.text = name;
    }

}
