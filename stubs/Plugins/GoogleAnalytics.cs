// Stand-in for the Google Analytics plugin: no hit leaves the machine; each one is printed.
using System;

public static class GoogleAnalytics
{
    public class Tracker
    {
        public void SendEventHit(string _strCategory, string _strAction, string _strLabel, int _iValue)
        {
            Console.WriteLine("Analytics: " + _strCategory + " | " + _strAction + " | " + _strLabel + " | " + _iValue);
        }
    }

    public static Tracker Client { get; } = new Tracker();

    public static void StartTracking()
    {
        Console.WriteLine("Analytics: tracking started");
    }
}
