// Stand-ins for the outside services the game shares and saves through: Facebook (never signed in,
// so a post answers "authorization failed", unless a test's own call sets another answer), the
// phone's native share sheet and cloud save. Each keeps what it was given.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum FBResult
{
	AuthorizationFailed,
	Success,
	Canceled,
	Failed
}

public static class FB
{
	/// <summary>
	/// The answer to the next posts; only a test's own call sets it.
	/// </summary>
	public static FBResult answer = FBResult.AuthorizationFailed;

	public static readonly List<string> posts = new List<string>();

	public static void PostScreenShot(string page, string title, string description, string link, Action<FBResult> callback)
	{
		posts.Add(string.Join(" | ", page, title, description, link));
		Debug.Log("FB post: " + answer);
		callback(answer);
	}
}

public static class NativeShare
{
	public static readonly List<string> shared = new List<string>();

	public static void Share(string text, string link)
	{
		shared.Add(text + " " + link);
		Debug.Log("NativeShare " + text + " " + link);
	}
}

public static class CloudSave
{
	/// <summary>
	/// Every record sent, copied as it was then.
	/// </summary>
	public static readonly List<Dictionary<string, object>> saved = new List<Dictionary<string, object>>();

	public static void Save(IDictionary<string, object> record)
	{
		saved.Add(new Dictionary<string, object>(record));
		Debug.Log("CloudSave " + record.Count + " values");
	}
}
