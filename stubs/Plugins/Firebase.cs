// Stands in for Firebase Cloud Messaging: hands one push token (stable for this device) to each TokenReceived handler as it subscribes.
using System;
using UnityEngine;

namespace Firebase.Messaging
{
	public class TokenReceivedEventArgs : EventArgs
	{
		public string Token { get; private set; }

		public TokenReceivedEventArgs(string token) { Token = token; }
	}

	public static class FirebaseMessaging
	{
		public static event EventHandler<TokenReceivedEventArgs> TokenReceived
		{
			add
			{
				string token = "fcm-" + SystemInfo.deviceUniqueIdentifier;
				Debug.Log("[Firebase] push token " + token);
				value(null, new TokenReceivedEventArgs(token));
			}
			remove { } // no later token is delivered, so there is nothing to unhook
		}
	}
}
