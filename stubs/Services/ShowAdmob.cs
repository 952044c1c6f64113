// Stand-in for the rewarded-ad service: no ad is shown; it prints that one was watched and
// invokes the completion event, so the reward runs.
using System;
using UnityEngine.Events;

public class ShowAdmob
{
    public static ShowAdmob Instance = new ShowAdmob();

    public void ShowAd(UnityEvent onCompleted)
    {
        Console.WriteLine("Ad watched");
        onCompleted.Invoke();
    }
}
