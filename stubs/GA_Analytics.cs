// Stand-in for the analytics service (GA_Analytics). There is no analytics service here: each screen
// and event is written to standard output.
using System;

public class GA_Analytics
{
    public static void LogScreen(string name) { Console.WriteLine("analytics: screen " + name); }

    public static void LogEvent(string category, string action, float value) { Console.WriteLine("analytics: event " + category + " / " + action + " / " + value); }
}
