// Stand-in for the Firebase Analytics SDK: the screen name is printed, nothing is sent.
using System;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void SetCurrentScreen(string screenName, string screenClass)
        {
            Console.WriteLine("Analytics: screen " + screenName);
        }
    }
}
