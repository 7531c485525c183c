/*
 * Posts the player's last car, level, best distance and bought-car count to the stats endpoint,
 * tagged with the player id from InitializeOnline's data. If the post fails, it subscribes once to
 * InternetConnected and resends when that fires. A later success unsubscribes, and the listening
 * flag keeps the subscription single.
 */
using System.Collections;
using UnityEngine;

public class SendPlayerStats : MonoBehaviour
{
    public static SendPlayerStats instance;

    string sendStatsUrl = InitializeOnline.baseUrl + "Set/Stats";
    bool listening;

    private void Awake()
    {
        instance = this;
    }

    public void Send()
    {
        // A new send replaces one still in flight, so only the latest values are posted.
        StopAllCoroutines();
        StartCoroutine("cSend");
    }

    IEnumerator cSend()
    {
        // The car enum is sent as its integer value.
        string lastCar = ((int)PlayerCarSpawner.currentCar).ToString();
        string level = ExprienceController.PlayerLevel.ToString();
        string maxDrivedDistance = ScoreController.instance.MaxDrivedDistance.ToString();
        string countOfBoughtCars = PlayerProperty_Controller.instance.CountOfBoughtCars.ToString();

        WWWForm form = new WWWForm();
        // Requires InitializeOnline's reply to have arrived, since the player id comes from it.
        form.AddField("player_id", InitializeOnline.Instance.data.return_values.player_id);
        form.AddField("last_car", lastCar);
        form.AddField("level", level);
        form.AddField("max_distance", maxDrivedDistance);
        form.AddField("car_count", countOfBoughtCars);
        WWW sendStatsRequest = new WWW(sendStatsUrl, form);
        yield return sendStatsRequest;

        if (string.IsNullOrEmpty(sendStatsRequest.error))
        {
            if (listening)
            {
                listening = false;
                NotificationManager.instance.RemoveListeners(this, "InternetConnected");
            }
        }
        else
        {
            if (!listening)
            {
                NotificationManager.instance.AddListeners(this, "InternetConnected");
                listening = true;
            }
        }
    }

    /// <summary>
    /// The method name matches the string passed to AddListeners.
    /// </summary>
    void InternetConnected(Component sender)
    {
        Send();
    }
}
