// Stand-in for the app store behind billing: the game's product listing (its SKUs at one price)
// and, per process, which SKUs a test has approved and which this user owns. A purchase is paid
// only for a SKU a test approved with AndroidInAppPurchaseManager.ApproveForTest; every other
// purchase ends unpaid.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

public static class BillingStore
{
	// The game's SKUs (Purchases.SkuList), each listed at the same price.
	static readonly string[] skus = {
		"noads", "stardoubler", "supporter", "colors", "frog", "pirate", "colorsoffer", "frogoffer", "pirateoffer", "icecream",
		"penguin", "pika", "blackcat", "babyseal", "nursebay", "chocolate", "pack1", "pack2", "sins", "halloween", "runes2", "ytbunny",
		"ytcat", "polar", "catbunny", "pajama", "xmastree", "reindeer", "runes3", "runes4",
		"sweetsins.cow", "sweetsins.tiger", "sweetsins.dino", "sweetsins.dragon", "sweetsins.goat", "sweetsins.raccoon", "sweetsins.sheep", "sweetsins.sleepy", "sweetsins.squidpig", "sweetsins.teddy", "sweetsins.vainilla", "sweetsins.whale", "sweetsins.bot", "sweetsins.chicken",
		"sweetsins.naidsy", "sweetsins.zombie", "sweetsins.mummy", "sweetsins.wrath", "sweetsins.greed", "sweetsins.envy", "sweetsins.lust", "sweetsins.sloth", "sweetsins.pride", "sweetsins.gluttony", "sweetsins.rudolf"
	};
	public const long priceMicros = 990000;
	public const string currency = "USD";
	public const string localizedPrice = "$0.99";

	static readonly object gate = new object();
	static readonly HashSet<string> approved = new HashSet<string>();
	static readonly HashSet<string> owned = new HashSet<string>();
	static int orders;

	// Test-only: nothing approved and nothing owned. Never called by game or host code.
	public static void ResetForTest()
	{
		lock (gate)
		{
			approved.Clear();
			owned.Clear();
		}
	}

	public static IEnumerable<string> Skus { get { return skus; } }

	public static bool IsListed(string sku)
	{
		return Array.IndexOf(skus, sku) >= 0;
	}

	public static bool IsOwned(string sku)
	{
		lock (gate) return owned.Contains(sku);
	}

	public static List<string> Owned()
	{
		lock (gate) return new List<string>(owned);
	}

	internal static void Approve(string sku)
	{
		lock (gate) approved.Add(sku);
	}

	// The purchase, signed, when the SKU is listed, approved and not already owned; else null.
	internal static GooglePurchaseTemplate Buy(string sku)
	{
		lock (gate)
		{
			if (!IsListed(sku) || !approved.Contains(sku) || owned.Contains(sku))
				return null;
			owned.Add(sku);
			orders++;
			string order = "LOCAL." + orders + "." + sku;
			string signature = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(order)));
			return new GooglePurchaseTemplate(sku, signature);
		}
	}

	internal static bool Consume(string sku)
	{
		lock (gate) return owned.Remove(sku);
	}
}
