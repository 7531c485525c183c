/*
 * Sends the Firebase messaging token, with the device id, to the server whenever Firebase reports
 * a token that differs from the one loaded at startup. A successful send stores the token in
 * PlayerPrefs. A failed send subscribes once to InternetConnected, whose handler resends the token
 * kept in _token.
 */
using System.Collections;
using UnityEngine;

public class ServerSendingNotifToken : MonoBehaviour
{
    public static ServerSendingNotifToken instance;

    string sendLink = InitializeOnline.baseUrl + "Set/Token";

    string lastToken = string.Empty;
    string _token;

    bool subscribeForNoifManager;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        // lastToken is loaded only here, so during a session each new token is compared against
        // this startup value, not against one saved later.
        lastToken = PlayerPrefs.GetString("fcmToken", string.Empty);
        // The lambda goes through Send, so the same-token check applies to every Firebase report.
        Firebase.Messaging.FirebaseMessaging.TokenReceived += (sender, e) => Send(e.Token);
    }

    public void Send(string token)
    {
        if (token != lastToken)
        {
            // Kept so the reconnect handler can retry with this token.
            _token = token;

            StopAllCoroutines();
            StartCoroutine("cSend", token);
        }
    }

    IEnumerator cSend(string token)
    {
        WWWForm form = new WWWForm();
        form.AddField("token", token);
        form.AddField("uid", SystemInfo.deviceUniqueIdentifier);

        WWW sendRequest = new WWW(sendLink, form);
        yield return sendRequest;

        if (sendRequest.error == null)
        {
            if (subscribeForNoifManager)
            {
                NotificationManager.instance.RemoveListeners(this, "InternetConnected");
                subscribeForNoifManager = false;
            }

            // Saved only after the server accepts it, so a token that failed still counts as new
            // on the next launch.
            PlayerPrefs.SetString("fcmToken", token);
        }
        else
        {
            if (!subscribeForNoifManager)
            {
                NotificationManager.instance.AddListeners(this, "InternetConnected");
                subscribeForNoifManager = true;
            }
        }
    }

    public void InternetConnected(Component sender)
    {
        Send(_token);
    }
}
