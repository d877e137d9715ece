/*
 * Sends signed HTTP requests. Get and Post build the full URL from the configured server address.
 * Send signs the request and starts a coroutine on the SDK singleton, and the caller gets an
 * APITask to poll. The network call runs as a task on one shared HttpClient, and the coroutine
 * waits for it frame by frame.
 */
namespace DRAVETIA.API
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Net.Http;
	using System.Text;
	using System.Threading.Tasks;
	using Core;
	using UnityEngine;

	/// <summary>
	/// Requests to the SDK's server at CytaTo.ServerUrl, each signed in a header. The callback runs on
	/// the main thread, before the task is Finished.
	/// </summary>
	public static class APIManager
	{
		private const string HEADER_TOKEN            = "Authorization";
		/// <summary>
		/// Used as the code when sending throws HttpRequestException; it lies outside HTTP's status
		/// range, so it cannot be taken for a server answer.
		/// </summary>
		private const long   NO_INTERNET_CONNECTION  = 1000;
		private static readonly HttpClient client    = new HttpClient();

		public static APITask Get(string path, Action<APIResponse<string, string>> callback, IAuthorizer authorizer)
		{
			return Get(path, null, callback, authorizer);
		}

		public static APITask Get(string path, IDictionary<string, string> query, Action<APIResponse<string, string>> callback, IAuthorizer authorizer)
		{
			return Send(HttpMethod.Get, BuildUrl(path, query), string.Empty, callback, authorizer);
		}

		public static APITask Post(string path, string body, Action<APIResponse<string, string>> callback, IAuthorizer authorizer)
		{
			return Send(HttpMethod.Post, BuildUrl(path, null), body, callback, authorizer);
		}

		private static string BuildUrl(string path, IDictionary<string, string> query)
		{
			var url = SingletonBehaviour<CytaTo>.Instance.ServerUrl + "/" + path;
			// Keys and values are percent-escaped and a null value becomes empty, e.g. {q: "a b",
			// r: null} gives path?q=a%20b&r=; pairs follow the dictionary's order.
			if (query != null && query.Count > 0)
				url += "?" + string.Join("&", query.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));

			return url;
		}

		private static APITask Send(HttpMethod method, string url, string body, Action<APIResponse<string, string>> callback, IAuthorizer authorizer)
		{
			var request = new HttpRequestMessage(method, url);
			// The token covers the full URL, query included, plus the body, so both must be final
			// before signing; Get signs with an empty body.
			request.Headers.TryAddWithoutValidation(HEADER_TOKEN, authorizer.BuildToken(url, body));
			if (method == HttpMethod.Post)
				request.Content = new StringContent(body, Encoding.UTF8, "application/json");

			var task = new APITask();
			SingletonBehaviour<CytaTo>.Instance.StartCoroutine(SendRoutine(request, task, callback));
			return task;
		}

		private static IEnumerator SendRoutine(HttpRequestMessage request, APITask task, Action<APIResponse<string, string>> callback)
		{
			var sending = SendAsync(request);
			// Polling each frame keeps the callback on the main thread; Result is read only after
			// completion, so reading it does not block.
			yield return new WaitUntil(() => sending.IsCompleted);

			callback(sending.Result);
			task.Finished = true;
		}

		private static async Task<APIResponse<string, string>> SendAsync(HttpRequestMessage request)
		{
			try
			{
				using (var response = await client.SendAsync(request))
				{
					var body = await response.Content.ReadAsStringAsync();
					return response.IsSuccessStatusCode
						? APIResponse<string, string>.CreateSuccess((long)response.StatusCode, body)
						: APIResponse<string, string>.CreateError((long)response.StatusCode, body);
				}
			}
			catch (HttpRequestException ex)
			{
				return APIResponse<string, string>.CreateError(NO_INTERNET_CONNECTION, ex.Message);
			}
		}
	}
}
