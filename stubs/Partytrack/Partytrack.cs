// Stand-in for the Partytrack attribution SDK's Partytrack class: there is no attribution service here, so a
// reported payment goes nowhere (the game logs each one itself, beside the call).
public static class Partytrack
{
	public static void sendPayment(string productId, int count, string currency, float price)
	{
	}
}
