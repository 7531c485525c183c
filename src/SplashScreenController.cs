/*
 * Starts OneSignal notifications with a handler for opened notifications, then after two seconds
 * of scaled time loads the sce_loading scene by name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreenController : MonoBehaviour {

    static OneSignal.NotificationOpened nw;

    IEnumerator Start() {
        OneSignal
           .StartInit("YOUR_ONESIGNAL_APP_ID")
           .HandleNotificationOpened(HandleNotificationOpened)
           .EndInit();

       yield return new WaitForSeconds(2f);
       SceneManager.LoadScene("sce_loading");
    }

    static void HandleNotificationOpened(OSNotificationOpenedResult result) {
    }

}
