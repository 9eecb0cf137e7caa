// Stand-in for the Partytrack attribution SDK's Partytrack class: there is no attribution service here, so a
// reported payment is only written to the log.
using UnityEngine;

public static class Partytrack
{
	public static void sendPayment(string productId, int count, string currency, float price)
	{
		Debug.Log("Partytrack payment: " + productId + " x" + count + " " + price + " " + currency);
	}
}
