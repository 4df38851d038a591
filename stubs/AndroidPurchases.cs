// Stand-in for the billing service: a purchase is never paid, so isPremium stays 0 unless a test sets it.
using System;

public static class AndroidPurchases {
	public static int isPremium = 0;

	public static void PurchaseItem(string item) {
		Console.WriteLine("billing: " + item + " not paid");
	}
}
