/*
 * Appends lines to a UI Text through a static instance that Awake sets; if several exist, the last
 * one to wake wins.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugConsol : MonoBehaviour
{
    public static DebugConsol instance;

    public Text consoleText;

    void Awake()
    {
        instance = this;
    }

    public void AddText(string text)
    {
        consoleText.text += text;
        consoleText.text += "\n";
    }
}
