// Stand-in for the Partytrack install/payment tracking plugin: logs each call, sends nothing.
using UnityEngine;

public static class Partytrack
{
	public static void start(int appId, string appKey) { Debug.Log("Partytrack: start " + appId); }

	public static void sendPayment(string itemName, int itemNum, string currency, double price)
	{
		Debug.Log("Partytrack: payment " + itemName + " x" + itemNum + " " + price + " " + currency);
	}
}
