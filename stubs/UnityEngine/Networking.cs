// Stand-in for UnityEngine.WWW and WWWForm: real HTTP through HttpClient on a background task; the client
// goes through the proxy named by the http_proxy environment variable when it is set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();

		// one client per proxy setting, so a proxy set later (tests) is honoured
		static HttpClient Client()
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY") ?? "";
			lock (clients)
			{
				if (clients.TryGetValue(proxy, out var c)) return c;
				var handler = new HttpClientHandler();
				if (proxy != "") { handler.Proxy = new WebProxy(proxy.Contains("://") ? proxy : "http://" + proxy); handler.UseProxy = true; }
				else handler.UseProxy = false;
				return clients[proxy] = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(30) };
			}
		}

		static readonly List<Task> inFlight = new List<Task>();
		// The loop waits for requests in flight before each frame, so an answer arrives by the next frame.
		internal static void AwaitPending()
		{
			Task[] tasks;
			lock (inFlight) { inFlight.RemoveAll(t => t.IsCompleted); tasks = inFlight.ToArray(); }
			if (tasks.Length > 0) Task.WaitAll(tasks, TimeSpan.FromSeconds(40));
		}

		volatile bool done;
		byte[] body = new byte[0];
		Texture2D tex;

		public string url { get; private set; }
		public bool isDone { get { return done; } }
		public string error { get; private set; }
		public byte[] bytes { get { return body; } }
		public string text { get { return Encoding.UTF8.GetString(body); } }
		public Texture2D texture { get { return tex ?? (tex = new Texture2D(2, 2)); } }
		public override bool keepWaiting { get { return !done; } }

		public WWW(string url) { this.url = url; Send(HttpMethod.Get, null); }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			Send(HttpMethod.Post, new FormUrlEncodedContent(form.fields));
		}

		void Send(HttpMethod method, HttpContent content)
		{
			var request = new HttpRequestMessage(method, url) { Content = content };
			Task task = Task.Run(async () =>
			{
				try
				{
					using (HttpResponseMessage r = await Client().SendAsync(request))
					{
						body = await r.Content.ReadAsByteArrayAsync();
						if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
					}
				}
				catch (Exception e) { error = (e.InnerException ?? e).Message; }
				finally { done = true; }
			});
			lock (inFlight) inFlight.Add(task);
		}

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
		public void Dispose() { }
	}
}

namespace UnityEngine.Networking
{
	// The game imports this namespace but makes its requests with WWW.
	public class UnityWebRequest { }
}
