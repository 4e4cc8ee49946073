// Stand-in for the Prime31 Google Play billing plug-in. It answers unpaid: a purchase never succeeds here,
// and only a test's own call may set GoogleIABEventListener.isSuccess.
using System.Collections.Generic;

namespace Prime31
{
	public static class GoogleIAB
	{
		/// <summary>What was asked of the service, in order: "init KEY", "query SKU...", "purchase SKU", "consume SKU".</summary>
		public static readonly List<string> Calls = new List<string> ();
		public static void init (string publicKey) => Calls.Add ("init " + publicKey);
		public static void queryInventory (string[] skus) => Calls.Add ("query " + string.Join (" ", skus));
		public static void purchaseProduct (string sku) => Calls.Add ("purchase " + sku);
		public static void consumeProduct (string sku) => Calls.Add ("consume " + sku);
	}
}

public static class GoogleIABEventListener
{
	/// <summary>Set when a purchase succeeds; the billing stand-in never sets it.</summary>
	public static bool isSuccess;
}
