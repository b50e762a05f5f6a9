// Stand-in for the Firebase Analytics SDK; not its code. Sends nothing: each event prints one line.
namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, string parameterName, string parameterValue)
        {
            System.Console.WriteLine("FirebaseAnalytics " + name + " " + parameterName + " " + parameterValue);
        }
    }
}
