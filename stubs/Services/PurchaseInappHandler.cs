// Stand-in for the in-app billing service: it always answers unpaid, printing that the purchase
// was not made, and never invokes the event. Only a test may put a paying handler in its place.
using System;
using UnityEngine.Events;

public class PurchaseInappHandler
{
    public static PurchaseInappHandler mInstance = new PurchaseInappHandler();

    public virtual void Purchase(UnityEvent onPurchased, int product)
    {
        Console.WriteLine("Purchase " + product + " was not made: no billing service here");
    }
}
