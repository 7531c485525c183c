/*
 * Fetches startup data by posting the device id and app version to the server. It then hands parts
 * of the reply to other singletons: the connectivity check link, the server time, coin and custom
 * pack prices, and the player name. cNowGetInitData, started by GetInitData, can report success or
 * failure to a caller's callback; cGetInitData, started by TryGetInitData, serves as the retry. On
 * a failed request, either coroutine subscribes to InternetConnected, whose handler calls
 * TryGetInitData; waitForNet records the subscription so it is not added twice.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class InitializeOnline : MonoBehaviour
{
    private static InitializeOnline instance;
    /// <summary>
    /// Other request classes build their endpoints from this prefix when their fields initialise.
    /// </summary>
    public static string baseUrl = "http://game-server.example/index.php/";

    [HideInInspector]
    public InitializeOnlineData data;
    /// <summary>
    /// Built from baseUrl at field initialisation, so a later change to baseUrl does not reach this
    /// instance.
    /// </summary>
    string onlineInitUrl = baseUrl + "Init_online";

    /// <summary>
    /// Set only after a reply has been parsed; nothing here resets it to false.
    /// </summary>
    [HideInInspector]
    public bool isInited;
    bool waitForNet;

    UnityAction<bool> afterGetDataFunc;

    /// <summary>
    /// Lazily creates a host GameObject with this component when none has registered yet; the new
    /// component's Awake assigns instance as well.
    /// </summary>
    public static InitializeOnline Instance
    {
        get
        {
            if (instance != null) return instance;
            else
            {
                GameObject managerObj = new GameObject("go");
                instance = managerObj.AddComponent<InitializeOnline>();
                return instance;
            }
        }
    }

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        GetInitData();
    }

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.P))
        {
            GetInitData();
        }
    }

    public void GetInitData()
    {
        // Drops a pending reconnect subscription, since a fresh request is about to be made.
        if (waitForNet)
        {
            NotificationManager.instance.RemoveListeners(this, "InternetConnected");
            waitForNet = false;
        }

        // Also stops a retry started by TryGetInitData, so only one request runs at a time.
        StopAllCoroutines();
        StartCoroutine(cNowGetInitData());
        // The coroutine reads afterGetDataFunc only after its request yields, so clearing it here,
        // after starting, still means no callback runs.
        afterGetDataFunc = null;
    }

    public void GetInitData(UnityAction<bool> func)
    {
        if (waitForNet)
        {
            NotificationManager.instance.RemoveListeners(this, "InternetConnected");
            waitForNet = false;
        }
        StopAllCoroutines();
        StartCoroutine("cNowGetInitData");
        // As in the other overload, assigning after StartCoroutine still takes effect, because the
        // field is read only once the request returns.
        afterGetDataFunc = func;
    }

    public void TryGetInitData()
    {
        // Restarting by name stops only a retry started this way, not a running cNowGetInitData.
        StopCoroutine("cGetInitData");
        StartCoroutine("cGetInitData");
    }

    IEnumerator cNowGetInitData()
    {
        WWWForm form = new WWWForm();
        form.AddField("uid", SystemInfo.deviceUniqueIdentifier);
        form.AddField("version", GameController.appVersion);
        WWW getDataRequest = new WWW(onlineInitUrl, form);
        yield return getDataRequest;

        // Failure path: the callback is told false and reconnect listening starts, while data and
        // isInited keep their previous values.
        if (!string.IsNullOrEmpty(getDataRequest.error))
        {
            // off-line 
            if (afterGetDataFunc != null)
            {
                afterGetDataFunc(false);
            }
            
            if (!waitForNet)
            {
                NotificationManager.instance.AddListeners(this, "InternetConnected");
                waitForNet = true;
            }

        }
        else
        {
            // JsonUtility maps the reply onto InitializeOnlineData by field name; an empty
            // net_check_url or name leaves the existing link and name field untouched.
            data = JsonUtility.FromJson<InitializeOnlineData>(getDataRequest.text);
            if (!string.IsNullOrEmpty(data.return_values.net_check_url))
            {
                InternetConnection.Instance.link = data.return_values.net_check_url;
            }

            CountDownTimer.instance.SetSeverCurrentTime(data.return_values.unix_timestamp);

            CoinPacksCostFetcher.instance.FillCoinPacksPrices(data.return_values.item_prices);
            CustomPackageDataFetcher.instance.FillCustomPackPrice(data.return_values.item_prices);

            if (!string.IsNullOrEmpty(data.return_values.name))
            {
                DriverDenSetName.instance.SetNameTextField(data.return_values.name);
            }
            // Runs before isInited is set, so on a first load a callback checking isInited still
            // sees false.
            if(afterGetDataFunc != null)
            {
                afterGetDataFunc(true);
            }

            isInited = true;
        }
    }

    IEnumerator cGetInitData()
    {
        WWWForm form = new WWWForm();
        form.AddField("uid", SystemInfo.deviceUniqueIdentifier);
        form.AddField("version", GameController.appVersion);
        WWW getDataRequest = new WWW(onlineInitUrl, form);
        yield return getDataRequest;

        // Unlike cNowGetInitData, this path reports to no callback.
        if (!string.IsNullOrEmpty(getDataRequest.error))
        {
            // off-line 
            if(!waitForNet)
            {
                NotificationManager.instance.AddListeners(this, "InternetConnected");
                waitForNet = true;
            }
            
        }
        else
        {
            data = JsonUtility.FromJson<InitializeOnlineData>(getDataRequest.text);
            if (!string.IsNullOrEmpty(data.return_values.net_check_url))
            {
                InternetConnection.Instance.link = data.return_values.net_check_url;
            }

            CountDownTimer.instance.SetSeverCurrentTime(data.return_values.unix_timestamp);

            CoinPacksCostFetcher.instance.FillCoinPacksPrices(data.return_values.item_prices);
            CustomPackageDataFetcher.instance.FillCustomPackPrice(data.return_values.item_prices);

            if (!string.IsNullOrEmpty(data.return_values.name))
            {
                DriverDenSetName.instance.SetNameTextField(data.return_values.name);
            }

            // Only the retry path unsubscribes on success; GetInitData unsubscribes before
            // starting instead.
            if(waitForNet)
            {
                NotificationManager.instance.RemoveListeners(this, "InternetConnected");
                waitForNet = false;
            }

            isInited = true;
        }
    }

    /// <summary>
    /// The method name matches the string passed to AddListeners and RemoveListeners above.
    /// </summary>
    public void InternetConnected(Component sender)
    {
        TryGetInitData();
    }
}
