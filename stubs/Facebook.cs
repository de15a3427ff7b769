// Stand-in for the Facebook SDK (Facebook.Unity), a sign-in and sharing service that cannot be reached here:
// init and log-in succeed, a share or an API call is printed, and each callback is called at once.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity {
	public enum HttpMethod { GET, POST, DELETE }

	public interface IResult {
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
	}

	class Result : IResult {
		public Result(string rawResult) => RawResult = rawResult;
		public string Error => null;
		public bool Cancelled => false;
		public string RawResult { get; }
	}

	public static class FB {
		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get; private set; }

		public static void Init(Action onInitComplete, Action<bool> onHideUnity, string authResponse) {
			IsInitialized = true;
			onInitComplete();
		}
		public static void ActivateApp() => Console.WriteLine("[facebook] app activated");
		public static void LogOut() => IsLoggedIn = false;
		/// Answers with the permissions granted: all those asked for.
		public static void LogInWithReadPermissions(IEnumerable<string> permissions, Action<IResult> callback) {
			IsLoggedIn = true;
			callback(new Result("{\"granted_permissions\":\"" + string.Join(",", permissions) + "\"}"));
		}
		public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, Action<IResult> callback) {
			string post = contentTitle + " - " + contentDescription + " " + contentURL + " (picture " + photoURL + ")";
			Console.WriteLine("[facebook] posts " + post);
			callback(new Result(post));
		}
		public static void API(string query, HttpMethod method, Action<IResult> callback, WWWForm formData) {
			Console.WriteLine("[facebook] " + method + " " + query + string.Concat(formData.files.Select(f => " " + f.fileName + " (" + f.contents.Length + " bytes)")));
			callback(new Result(query));
		}
	}
}
