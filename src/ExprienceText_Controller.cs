/*
 * Shows a floating experience-gain label, coloured by amount, and moves it in one of two ways.
 * During play it scrolls left with the world and hides after a delay. Once the game is over it
 * flies to a menu placeholder. The overload that takes a callback then hands the amount to that
 * callback, refreshes the player rank and saves experience progress. Update drives the movement
 * each frame, using state that the Show methods set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ExprienceText_Controller : MonoBehaviour
{
    public static ExprienceText_Controller instance;

    public Transform menuExpriencePlaceHolder;
    public Transform exprienceTrans;
    [Space(8)]
    public string exprienceFa;
    [Space(8)]
    public Text exprienceText;
    [Space(8)]
    public Animator exprienceTextAnim;
    [Space(15)]
    public Color yellowColor;
    public Color greenColor, purpleColor;
    [Space(8)]
    public int lowExprience;
    public int highExprience;
    [Space(8)]
    public float moveSpeed = 75F;
    /// <summary>
    /// textActive gates all movement in Update; noPlaceToGo picks scrolling with the world over
    /// flying to destinationPos.
    /// </summary>
    bool textActive = false, noPlaceToGo = false;
    Vector3 destinationPos = new Vector3();

    UnityAction<int> reachPlaceAction;
    int exprienceAmount = 0;

    void Awake()
    {
        instance = this;
    }

    public void ShowExprienceText(Vector3 spawnPos, int _exprienceAmount, float noPlaceCloseTime)
    {
        exprienceTrans.localPosition = spawnPos;
        // For an amount of 25, the converted exprienceFa text is followed by " +25".
        exprienceText.text = exprienceFa.faConvert() + " +" +_exprienceAmount.ToString();
        exprienceTrans.gameObject.SetActive(true);

        if (!GameController.GameIsOver)
        {
            noPlaceToGo = true;
            // Invoke finds CloseExprienceText by its string name, so renaming that method stops
            // the timed hide without any compile error.
            Invoke("CloseExprienceText", noPlaceCloseTime);
        }
        else
        {
            noPlaceToGo = false;
            // Cancelling drops any hide still pending from an earlier in-game call, so the label
            // is not switched off mid-flight.
            CancelInvoke("CloseExprienceText");
            destinationPos = menuExpriencePlaceHolder.position;
        }

        // With lowExprience 10 and highExprience 50, amounts up to 10 are yellow, 11 to 49 are
        // green, and 50 or more are purple.
        if (_exprienceAmount <= lowExprience)
        {
            exprienceText.color = yellowColor;
        }
        else if (_exprienceAmount > lowExprience && _exprienceAmount < highExprience)
        {           
            exprienceText.color = greenColor;
        }
        else if (_exprienceAmount >= highExprience)
        {
            exprienceText.color = purpleColor;
        }

        exprienceTextAnim.SetTrigger("Open");
        // Clearing the callback keeps one left by an earlier call of the other overload from
        // firing when this label arrives.
        reachPlaceAction = null;
        textActive = true;
    }

    public void ShowExprienceText(Vector3 spawnPos, int _exprienceAmount, float noPlaceCloseTime, UnityAction<int> _reachPlaceAction)
    {
        exprienceTrans.localPosition = spawnPos;
        exprienceText.text = exprienceFa.faConvert() + " +" + _exprienceAmount.ToString();
        exprienceTrans.gameObject.SetActive(true);

        if (!GameController.GameIsOver)
        {
            noPlaceToGo = true;
            Invoke("CloseExprienceText", noPlaceCloseTime);
        }
        else
        {
            noPlaceToGo = false;
            CancelInvoke("CloseExprienceText");
            destinationPos = menuExpriencePlaceHolder.position;
        }

        if (_exprienceAmount <= lowExprience)
        {
            exprienceText.color = yellowColor;
        }
        else if (_exprienceAmount > lowExprience && _exprienceAmount < highExprience)
        {
            exprienceText.color = greenColor;
        }
        else if (_exprienceAmount >= highExprience)
        {
            exprienceText.color = purpleColor;
        }

        exprienceTextAnim.SetTrigger("Open");
        reachPlaceAction = _reachPlaceAction;
        exprienceAmount = _exprienceAmount;
        textActive = true;
    }

    void CloseExprienceText()
    {
        textActive = false;
        exprienceTrans.gameObject.SetActive(false);
    }

    void Update()
    {
        if (textActive)
        {
            if (noPlaceToGo)
            {
                exprienceTrans.Translate(-WorldSpeed_Controller.currentWorldSpeed * Time.deltaTime, 0, 0);
            }
            else
            {
                // The label counts as arrived once both x and y are within 0.15 of the target in
                // world space; z is ignored.
                if (Mathf.Abs(exprienceTrans.position.x - destinationPos.x) > 0.15F || Mathf.Abs(exprienceTrans.position.y - destinationPos.y) > 0.15F)
                {
                    exprienceTrans.position = Vector3.MoveTowards(exprienceTrans.position, destinationPos, moveSpeed * Time.deltaTime);
                }
                else
                {
                    // Only calls that passed a callback trigger the rank refresh and save, after
                    // the callback has received the stored amount.
                    if(reachPlaceAction != null)
                    {
                        reachPlaceAction.Invoke(exprienceAmount);
                        MenuCanvasController.instance.RefreshPlayerRank();
                        SaveLoad_Controller.instance.SaveExprienceProgress();
                    }

                    textActive = false;
                    exprienceTrans.gameObject.SetActive(false);
                }
            }
        }
    }
}
