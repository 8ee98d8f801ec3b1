// Stand-in for UnityEngine.WWW and UnityEngine.Networking.UnityWebRequest: real HTTP GETs through
// System.Net.Http.HttpClient; the frame loop sees them finish (isDone, the yielded operation) at a frame's end.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction
	{
		readonly HttpFetch m_fetch;
		public WWW(string url) { m_fetch = HttpFetch.Start(url); }
		public bool isDone { get { return m_fetch.Poll(); } }
		public string error { get { return isDone ? m_fetch.Error : null; } }
		public string text { get { return isDone ? m_fetch.Text : ""; } }
		public override bool keepWaiting { get { return !isDone; } }
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}

	/// One HTTP GET running on the thread pool; its result is taken on the main thread.
	internal sealed class HttpFetch
	{
		static readonly HttpClient s_client = new HttpClient();
		Task<HttpResponseMessage> m_response;
		Task<string> m_body;
		internal string Error, Text = "";
		internal long Code;
		internal bool Network, Http, IsDone;

		internal static HttpFetch Start(string url)
		{
			var f = new HttpFetch();
			try { f.m_response = s_client.GetAsync(url); }
			catch (Exception ex) { f.Fail(ex); }
			return f;
		}

		void Fail(Exception ex)
		{
			Error = (ex.InnerException ?? ex).Message;
			Network = true;
			IsDone = true;
		}

		/// Moves on when the response (then its body) has arrived; true once done.
		internal bool Poll()
		{
			if (IsDone) return true;
			if (m_body == null)
			{
				if (!m_response.IsCompleted) return false;
				if (!m_response.IsCompletedSuccessfully) { Fail(m_response.Exception ?? (Exception)new TaskCanceledException()); return true; }
				var r = m_response.Result;
				Code = (long)r.StatusCode;
				if (!r.IsSuccessStatusCode) { Http = true; Error = "HTTP/1.1 " + Code + " " + r.ReasonPhrase; }
				m_body = r.Content.ReadAsStringAsync();
			}
			if (!m_body.IsCompleted) return false;
			if (m_body.IsCompletedSuccessfully) Text = m_body.Result;
			else if (Error == null) { Fail(m_body.Exception); return true; }
			IsDone = true;
			return true;
		}
	}
}

namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		internal string m_text = "";
		public string text { get { return m_text; } }
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		internal UnityWebRequestAsyncOperation() : base(() => { }, 0) { }
	}

	public class UnityWebRequest : IDisposable
	{
		static readonly List<UnityWebRequest> s_running = new List<UnityWebRequest>();
		HttpFetch m_fetch;
		UnityWebRequestAsyncOperation m_op;

		public UnityWebRequest(string url) { this.url = url; downloadHandler = new DownloadHandler(); }
		public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri); }

		public string url { get; set; }
		public DownloadHandler downloadHandler { get; set; }
		public bool isDone { get { return m_op != null && m_op.isDone; } }
		public bool isNetworkError { get { return isDone && m_fetch.Network; } }
		public bool isHttpError { get { return isDone && m_fetch.Http; } }
		public string error { get { return isDone ? m_fetch.Error : null; } }
		public long responseCode { get { return isDone ? m_fetch.Code : 0; } }

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			if (m_op != null) throw new InvalidOperationException("UnityWebRequest has already been sent");
			m_op = new UnityWebRequestAsyncOperation();
			m_fetch = HttpFetch.Start(url);
			s_running.Add(this);
			if (s_running.Count == 1) Engine.AtEndOfFrame(Poll);
			return m_op;
		}

		/// At each frame's end: the requests whose answer has arrived are done from then on.
		static void Poll()
		{
			foreach (var r in s_running.ToArray())
			{
				if (!r.m_fetch.Poll()) continue;
				s_running.Remove(r);
				if (r.downloadHandler != null) r.downloadHandler.m_text = r.m_fetch.Text;
				r.m_op.Tick();
			}
			if (s_running.Count > 0) Engine.AtEndOfFrame(Poll);
		}

		public void Dispose() { }
	}
}
