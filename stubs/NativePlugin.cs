// Stand-in for the phone's native plugin (ads, the store's rating page, the leaderboard, in-app
// purchases, quitting). No ad is shown, nothing is bought or rated: each request is printed on one
// line with its type and id, kept in order for the tests, and answered on the next frame. A purchase
// answers unpaid and a rating not given ("false"), as does every other request, unless a test's own
// call sets another answer. ApplicationQuit calls Application.Quit().
using System;
using System.Collections.Generic;
using UnityEngine;

public static class NativePlugin
{
	public static readonly List<string> Requests = new List<string>();
	static Dictionary<string, string> sAnswers = new Dictionary<string, string>();
	static List<Action> sPending = new List<Action>();

	public static void SendRequest(string pType, string pRequestedId, Action<string> pAnswer)
	{
		string lRequest = string.IsNullOrEmpty(pRequestedId) ? pType : pType + " " + pRequestedId;
		Requests.Add(lRequest);
		Console.WriteLine("[plugin] " + lRequest);
		if (pType == "ApplicationQuit")
			Application.Quit();
		string lAnswer;
		if (!sAnswers.TryGetValue(pType, out lAnswer))
			lAnswer = "false";
		sPending.Add(() => pAnswer(lAnswer));
	}

	// For the tests only: the answer to every later request of that type.
	public static void SetAnswer(string pType, string pAnswer)
	{
		sAnswers[pType] = pAnswer;
	}

	internal static void deliverAnswers()
	{
		Action[] lPending = sPending.ToArray();
		sPending.Clear();
		foreach (Action lAnswer in lPending)
			EngineLoop.guard(() => { lAnswer(); return true; });
	}

	internal static void reset()
	{
		Requests.Clear();
		sAnswers.Clear();
		sPending.Clear();
	}
}
