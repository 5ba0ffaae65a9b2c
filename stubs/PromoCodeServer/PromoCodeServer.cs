// Stand-in for the promo-code service: a local table of codes, each giving a reward id (a SKU or
// "type_amount" pairs) once. Unknown or used codes fail. The table is empty unless a test's own
// call adds a code (AddCodeForTest). Answers come at once, on the caller's thread.
using System;
using System.Collections.Generic;

public class PromoCodeServer
{
	static PromoCodeServer current;
	static readonly Dictionary<string, string> codes = new Dictionary<string, string>();
	static readonly HashSet<string> used = new HashSet<string>();

	public event Action<string> OnCodeRedeemSuccess;
	public event Action<string> OnCodeRedeemFailure;

	public static PromoCodeServer instance
	{
		get
		{
			if (current == null)
				current = new PromoCodeServer();
			return current;
		}
	}

	// Test-only: adds a code that redeems once for the reward id. Never called by game or host code.
	public static void AddCodeForTest(string code, string rewardId)
	{
		codes[code] = rewardId;
	}

	// Test-only: the table is empty again. Never called by game or host code.
	public static void ResetForTest()
	{
		codes.Clear();
		used.Clear();
	}

	public void RedeemPromoCode(string code)
	{
		string rewardId;
		if (code == null || !codes.TryGetValue(code, out rewardId))
		{
			if (OnCodeRedeemFailure != null)
				OnCodeRedeemFailure("Unknown code");
		}
		else if (used.Contains(code))
		{
			if (OnCodeRedeemFailure != null)
				OnCodeRedeemFailure("Code already used");
		}
		else
		{
			used.Add(code);
			if (OnCodeRedeemSuccess != null)
				OnCodeRedeemSuccess(rewardId);
		}
	}
}
