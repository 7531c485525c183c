/*
 * Tracks a fixed row of refillable tickets: each use empties one and queues the moment it refills,
 * and the queue refills one ticket per interval in order. fillTimesList holds those absolute
 * refill moments soonest first, and inactiveTicketCounts counts empty tickets. The static
 * totalFillTime, the moment all tickets are full again, is the only value that is saved.
 * LoadTickets rebuilds the queue from that saved moment and has to run before FixedUpdate animates
 * anything. Buying, with money or for free, refills everything at once, and the out-of-tickets
 * dialogs route to a video, a close or BuyTicket.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Assets.SimpleAndroidNotifications;
using UnityEngine.Analytics;
/// <summary>
/// Pairs one ticket's image, whose fillAmount runs from 0 when empty to 1 when full, with the
/// countdown text, which is shown only on the ticket currently refilling.
/// </summary>
[System.Serializable]
public class Ticket
{
    public Image ticketImage;
    public Text ticketTimerText;

}
public class TicketSystem_Controller : MonoBehaviour
{

    /// <summary>
    /// Set in Awake to the most recent instance; the other classes reach this controller through
    /// it.
    /// </summary>
    public static TicketSystem_Controller instance; 
    /// <summary>
    /// Moment every ticket is full again; UseTicket pushes it forward one interval per use, the buy
    /// paths reset it to now, and each change is saved.
    /// </summary>
    public static DateTime totalFillTime;
    public GameObject ticketsPanel;

    [Space(8)]
    public Button buyingTicketButton;

    [Space(8)]
    public Ticket[] tickets;
    [Range(1,60)]
    [Space(8)]
    public int fillTime_minute = 10;

    [Space(15)]
    [TextArea]
    public string notEnoughTicketMessage;
    [Space(8)]
    [TextArea]
    public string fullTicketMessage;
    [Space(8)]
    [TextArea]
    public string buyTicketMessage;

    [TextArea]
    public string takeTicketMessage;

    [Space(15)]
    public string dialogBoxOkButtonFaText;
    public string dialogBoxBuyButtonFaText;
    public string dialogBoxVideoButtonFaText;
    public string dialogBoxCancelButtonFaText;


    /// <summary>
    /// Interval in seconds, derived from fillTime_minute in Awake and again when the interval is
    /// halved; the refill maths divides by it, so it has to stay above zero.
    /// </summary>
    private int fillTime_second;
    /// <summary>
    /// Total number of tickets, fixed to the array length in Awake.
    /// </summary>
    private int ticketCounts;
    /// <summary>
    /// Number of empty tickets; they occupy indices 0 up to this count minus one, and the one at
    /// the top of that range is the one refilling.
    /// </summary>
    private int inactiveTicketCounts;
    /// <summary>
    /// Absolute refill moments, soonest first, one per empty ticket when built by UseTicket;
    /// FixedUpdate reads and removes index 0.
    /// </summary>
    private List<DateTime> fillTimesList = new List<DateTime>();
    private TimeSpan subtractTimes;
    /// <summary>
    /// Parsed each time BuyTicket runs, so it must remain a valid integer string.
    /// </summary>
    private string buyTicketCostStr = "3000";
    /// <summary>
    /// Stays false until LoadTickets has run, which holds FixedUpdate back from reading an empty
    /// queue.
    /// </summary>
    private bool ticketsLoaded = false;
    
    void Awake()
    {
        instance = this;
        ticketCounts = tickets.Length;
        // Derived here, so the inspector value of fillTime_minute only takes effect through this
        // line or the halving method.
        fillTime_second = fillTime_minute * 60;
    }

    // Use this for initialization
    void Start()
    {
        buyingTicketButton.onClick.AddListener(ShowBuyTicketMessage);
       
    }

    public void MakeHalfFillTicketTime()
    {
        Debug.Log("Ticket Time Set To Half");
        // Integer truncation: 10 minutes becomes 5 and an odd 7 becomes 3; 1 stays 1, as 0 would
        // make the refill maths divide by zero.
        fillTime_minute = Mathf.Max(1, (int)(fillTime_minute * 0.5f));
        // Only later uses and loads get the shorter interval; refill moments already queued keep
        // their old spacing.
        fillTime_second = fillTime_minute * 60;

    }

    /// <summary>
    /// Offers a purchase only when at least one ticket is empty and a video can be shown; with
    /// tickets empty but no video nothing appears, and with all full the full-tickets notice
    /// appears.
    /// </summary>
    public void ShowBuyTicketMessage()
    {
        if (inactiveTicketCounts > 0)
        {

            if (TapsellController.videoAvailable)
            {

                DialogBoxController.instance.ShowCustomeMessage(buyTicketMessage, dialogBoxBuyButtonFaText, dialogBoxCancelButtonFaText,
                    dialogBoxVideoButtonFaText, TapsellController.instance.WatchVideoForTicket, DialogBoxController.instance.CloseDialogBox, BuyTicket);
            }
            


        }
        else
        {
            DialogBoxController.instance.ShowCustomeMessage(fullTicketMessage, dialogBoxOkButtonFaText, DialogBoxController.instance.CloseDialogBox);
        }
    }


    /// <summary>
    /// Refills every ticket at once without charging, through the same steps as a successful
    /// BuyTicket.
    /// </summary>
    public void FreeBuyTicket()
    {
        inactiveTicketCounts = 0;
        fillTimesList.Clear();
        // Setting the all-full moment to now means a later LoadTickets finds nothing in the future
        // and leaves every ticket full.
        totalFillTime = CountDownTimer.RealTime;
        for (int i = 0; i < tickets.Length; i++)
        {
            tickets[i].ticketImage.fillAmount = 1;
            tickets[i].ticketTimerText.gameObject.SetActive(false);

        }

        // refresh money store view
        MenuCanvasController.instance.RefreshTotalMoney();


        DialogBoxController.instance.CloseDialogBox();


        // cancel local notif
        LocalNotifManager.instance.CancelFullTicketNotif();



        // Register a custom event and send it to the Analytics Service:
        Analytics.CustomEvent("TicketShoping", new Dictionary<string, object>
        {
            { "Ticket", 1 }
        });


        SaveLoad_Controller.instance.SaveTotalTicketFillTime(totalFillTime);
    }

    public void BuyTicket()
    {
        // ConsumeMoney reports whether the 3000 coins were taken; when it returns false nothing is
        // refilled and the coin shop opens instead.
        if (PlayerProperty_Controller.instance.ConsumeMoney(int.Parse(buyTicketCostStr)) == true)
        {
            inactiveTicketCounts = 0;
            fillTimesList.Clear();
            totalFillTime = CountDownTimer.RealTime;
            for (int i = 0; i < tickets.Length; i++)
            {
                tickets[i].ticketImage.fillAmount = 1;
                tickets[i].ticketTimerText.gameObject.SetActive(false);

            }

            // refresh money store view
            MenuCanvasController.instance.RefreshTotalMoney();


            DialogBoxController.instance.CloseDialogBox();


            // cancel local notif
            LocalNotifManager.instance.CancelFullTicketNotif();



            // Register a custom event and send it to the Analytics Service:
            Analytics.CustomEvent("TicketShoping", new Dictionary<string, object>
                {
                  { "Ticket", 1 }
                });


            SaveLoad_Controller.instance.SaveTotalTicketFillTime(totalFillTime);
        }
        else
        {
            MenuCanvasController.instance.OpenCoinShop();
            DialogBoxController.instance.CloseDialogBox();
        }

    }

    /// <summary>
    /// Rebuilds the empty count and queue from the saved all-full moment. Example with a 600 second
    /// interval and 1500 seconds left: the count is ceil(2.5) = 3, the loop records 600 and 600 and
    /// leaves 300, and the reversed pass yields refill moments now+300, now+900 and now+1500.
    /// </summary>
    public void LoadTickets()
    {
       
        if (SaveLoad_Controller.instance.LoadTotalTicketFillTime()) // load totalFillTime from player data
        {
            // A saved moment at or before now means every ticket has refilled meanwhile, so only
            // ticketsLoaded is set.
            if (totalFillTime > CountDownTimer.RealTime)
            {
                DateTime tempfillTime = totalFillTime; // assigne loaded time
                TimeSpan tempSubtractTimes = tempfillTime - CountDownTimer.RealTime;
                inactiveTicketCounts = (int)Mathf.Ceil((float)tempSubtractTimes.TotalSeconds / fillTime_second); // calculate number of tickets
                List<double> tempCountDownList = new List<double>(); // resestting temp list

                // Peels whole intervals off the far end; what remains after the loop is the
                // part-done interval of the ticket refilling now.
                while ((float)tempSubtractTimes.TotalSeconds > fillTime_second)
                {
                    tempfillTime = tempfillTime.AddSeconds(-fillTime_second); // each resault must have interval fillTime_minute
                    tempSubtractTimes = tempfillTime - CountDownTimer.RealTime;
                    tempCountDownList.Add(fillTime_second);
                }

                // A remainder of exactly zero or of exactly one whole interval adds no entry here.
                if ((float)tempSubtractTimes.TotalSeconds < fillTime_second && (float)tempSubtractTimes.TotalSeconds > 0)
                {
                    tempCountDownList.Add(tempSubtractTimes.TotalSeconds);
                }

                fillTimesList.Clear(); // resetting fillTimesList

                int tempCounter = 0;
                // Walks the list backwards so the shortest wait comes first; each later moment is
                // the previous one plus its recorded interval.
                for (int j = (tempCountDownList.Count - 1); j >= 0; j--)
                {
                    if (tempCounter == 0)
                    {
                        fillTimesList.Add(CountDownTimer.RealTime.AddSeconds(tempCountDownList[j]));
                    }
                    else if (tempCounter > 0)
                    {
                        fillTimesList.Add(fillTimesList[tempCounter - 1].AddSeconds(tempCountDownList[j]));
                    }
                    tempCounter++;
                }

                // Empty tickets are shown from index 0 upward; the refilling ticket's partial fill
                // is drawn by FixedUpdate on its next tick.
                for (int i = 0; i < inactiveTicketCounts; i++)
                {

                    tickets[i].ticketImage.fillAmount = 0;

                }
            }
        }
        ticketsLoaded = true;

    }


    /// <summary>
    /// Advances only while the panel is visible; because the queue holds absolute times, reopening
    /// the panel catches up one finished ticket per tick.
    /// </summary>
    void FixedUpdate()
    {
    

        if (inactiveTicketCounts > 0 && ticketsLoaded && ticketsPanel.activeSelf)
        {
            

            // The remaining time drives both text and fill: with 600 seconds per ticket and 150
            // left, the text reads 2 : 30 and the fill is (600 - 150) / 600 = 0.75.
            if (fillTimesList[0] > CountDownTimer.RealTime)
            {
                subtractTimes = fillTimesList[0] - CountDownTimer.RealTime;
                // Shows the timer on a ticket newly in the refilling role; UseTicket hides it when
                // that role moves to another index.
                if (!tickets[inactiveTicketCounts - 1].ticketTimerText.gameObject.activeSelf)
                {
                    tickets[inactiveTicketCounts - 1].ticketTimerText.gameObject.SetActive(true);
                    tickets[inactiveTicketCounts - 1].ticketTimerText.text = fillTime_minute.ToString() + " : " + 0; // timer text
                }
                tickets[inactiveTicketCounts - 1].ticketTimerText.text = subtractTimes.Minutes.ToString() + " : " + subtractTimes.Seconds.ToString();
                tickets[inactiveTicketCounts - 1].ticketImage.fillAmount = (fillTime_second - ((float)subtractTimes.TotalSeconds)) / fillTime_second;
            }
            else
            {
                // Refill moment reached: fill this ticket, drop its moment and pass the refilling
                // role to the next empty ticket below it.
                tickets[inactiveTicketCounts - 1].ticketImage.fillAmount = 1;
                tickets[inactiveTicketCounts - 1].ticketTimerText.gameObject.SetActive(false); // inactive timetext
                fillTimesList.RemoveAt(0);
                inactiveTicketCounts--;
            }

        }

    }

    /// <summary>
    /// Reports whether at least one ticket is full without using it; when none is, it also opens
    /// the out-of-tickets dialog if a video can be shown.
    /// </summary>
    public bool HaveTicket()
    {
        if (inactiveTicketCounts < ticketCounts)
        {
            return true;
        }

        if (TapsellController.videoAvailable)
        {

            DialogBoxController.instance.ShowCustomeMessage(notEnoughTicketMessage, dialogBoxBuyButtonFaText, dialogBoxCancelButtonFaText,
                dialogBoxVideoButtonFaText, TapsellController.instance.WatchVideoForTicket, DialogBoxController.instance.CloseDialogBox, BuyTicket);

        }
        return false;



    }

    /// <summary>
    /// Seconds until all tickets are full: time left on the refilling ticket plus one full interval
    /// per other empty ticket, e.g. 3 empty, a 10 minute interval and 150 seconds left gives 2 * 10
    /// * 60 + 150 = 1350. The whole intervals use the current fillTime_minute.
    /// </summary>
    public int GetFullTicketTime()
    {
        if (inactiveTicketCounts > 0)
        {

            int fillSecond = 0;
            fillSecond = inactiveTicketCounts > 1 ? (inactiveTicketCounts - 1) * fillTime_minute : 0;
            fillSecond = fillSecond * 60;
            fillSecond += (int)(fillTimesList[0] - CountDownTimer.RealTime).TotalSeconds;
            return fillSecond;
        }

        return 0;



    }


    /// <summary>
    /// Empties one full ticket and returns true, or returns false with the same dialog as
    /// HaveTicket when none is full.
    /// </summary>
    public bool UseTicket()
    {
        if (inactiveTicketCounts < ticketCounts)
        {
            // With a ticket already refilling, its progress moves up to the newly emptied index
            // and the new refill moment is one interval after the last queued one, e.g. queued
            // now+4 and now+14 minutes become now+4, now+14 and now+24 with a 10 minute interval.
            if (inactiveTicketCounts > 0)
            {
                float preImageAmount = tickets[inactiveTicketCounts - 1].ticketImage.fillAmount;
                tickets[inactiveTicketCounts - 1].ticketImage.fillAmount = 0;
                tickets[inactiveTicketCounts].ticketImage.fillAmount = preImageAmount;
                tickets[inactiveTicketCounts - 1].ticketTimerText.gameObject.SetActive(false); // inactive timetext
                fillTimesList.Add(fillTimesList[fillTimesList.Count - 1].AddMinutes(fillTime_minute));
                totalFillTime = totalFillTime.AddMinutes(fillTime_minute);
            }
            else
            {
                // First empty ticket: it refills one interval from now, which is also when all
                // tickets are full again.
                tickets[inactiveTicketCounts].ticketImage.fillAmount = 0;
                fillTimesList.Add(CountDownTimer.RealTime.AddMinutes(fillTime_minute));
                totalFillTime = CountDownTimer.RealTime.AddMinutes(fillTime_minute);
            }
           
            // Saved before the count changes; only totalFillTime is persisted, and LoadTickets
            // rebuilds the rest from it.
            SaveLoad_Controller.instance.SaveTotalTicketFillTime(totalFillTime);
            inactiveTicketCounts++;


            // set full ticket loacal notif !

            LocalNotifManager.instance.SetFullTicketNotif();

            return true;
        }

        if (TapsellController.videoAvailable)
        {

            DialogBoxController.instance.ShowCustomeMessage(notEnoughTicketMessage, dialogBoxBuyButtonFaText, dialogBoxCancelButtonFaText,
                dialogBoxVideoButtonFaText, TapsellController.instance.WatchVideoForTicket, DialogBoxController.instance.CloseDialogBox, BuyTicket);

        }
        return false;



    }

    public void ShowTakeTicketMessage()
    {
        DialogBoxController.instance.ShowCustomeMessage(takeTicketMessage, dialogBoxOkButtonFaText, DialogBoxController.instance.CloseDialogBox);
    }
}
