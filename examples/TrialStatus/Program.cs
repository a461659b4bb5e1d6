using System;
using UiSupportNet;

// Asks the trial/licence library for the program's trial state and prints the answer:
// -2 no trial yet, -1 expired, otherwise the days left.
static class Program
{
    static int Main(string[] args)
    {
        string appPassword = args.Length > 0 ? args[0] : "TRIAL_KEY_PLACEHOLDER";
        int status = OneWayWrapper.AppStatus(appPassword);
        Console.WriteLine("AppStatus: {0}", status);
        return 0;
    }
}
