// Stand-in for the Facebook SDK for Unity's results: what a call answered, built by FB.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity {

	public interface IResult {
		string Error { get; }
		IDictionary<string, object> ResultDictionary { get; }
		bool Cancelled { get; }
		string RawResult { get; }
	}

	public interface IGraphResult : IResult {
		Texture2D Texture { get; }
	}

	public interface IAppLinkResult : IResult {
		string Url { get; }
	}

	public interface IAppRequestResult : IResult { }

	// One answer serves every kind
	class Result : IGraphResult, IAppLinkResult, IAppRequestResult {
		public string Error { get; set; }
		public IDictionary<string, object> ResultDictionary { get; set; } = new Dictionary<string, object> ();
		public bool Cancelled { get; set; }
		public string RawResult { get; set; }
		public Texture2D Texture { get; set; }
		public string Url { get; set; }
	}
}
