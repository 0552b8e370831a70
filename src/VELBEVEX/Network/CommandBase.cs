using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UniRx;
using UnityEngine;

namespace VELBEVEX.Network
{
	/// <summary>
	/// One API call. The request body is the command's own serialized fields, sent as JSON to the
	/// API named after the command's class under NetworkManager.ServerAddress. A command reads the
	/// response body it expects in SetResponse.
	/// </summary>
	public abstract class CommandBase
	{
		/// <summary>
		/// Sends the request on each subscription and emits this command once its response has been
		/// read. A failed call ends with a NetworkException.
		/// </summary>
		public IObservable<CommandBase> OnRequestAsObservable()
		{
			return Observable.Create<CommandBase>(observer =>
			{
				var routine = NetworkManager.Instance.StartCoroutine(this.request(observer));
				return Disposable.Create(() =>
				{
					if (NetworkManager.Instance != null)
					{
						NetworkManager.Instance.StopCoroutine(routine);
					}
				});
			});
		}

		private IEnumerator request(IObserver<CommandBase> observer)
		{
			var api = this.GetType().Name;
			var url = NetworkManager.ServerAddress.UrlCombine(api);
			var headers = new Dictionary<string, string> { { "Content-Type", "application/json" } };
			if (NetworkManager.SessionId != null)
			{
				headers["Session-Id"] = NetworkManager.SessionId;
			}
			var www = new WWW(url, Encoding.UTF8.GetBytes(JsonUtility.ToJson(this)), headers);
			var limit = Time.realtimeSinceStartup + NetworkManager.TimeOutSeconds;
			while (!www.isDone && Time.realtimeSinceStartup < limit)
			{
				yield return null;
			}

			if (!www.isDone || !string.IsNullOrEmpty(www.error))
			{
				observer.OnError(new NetworkException(api, www.isDone ? www.error : "timed out"));
				yield break;
			}
			this.SetResponse(www.text);
			observer.OnNext(this);
			observer.OnCompleted();
		}

		/// <summary>
		/// Reads the response body. Commands whose response no caller reads keep this empty.
		/// </summary>
		protected virtual void SetResponse(string json)
		{
		}
	}

	/// <summary>
	/// A failed API call or download: the server's error, or no answer within the time out.
	/// </summary>
	public class NetworkException : Exception
	{
		public NetworkException(string api, string error)
			: base(api + ": " + error)
		{
			this.Api = api;
		}

		public string Api { get; private set; }
	}
}
