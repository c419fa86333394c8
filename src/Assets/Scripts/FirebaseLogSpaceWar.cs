/*
 * Sends two Firebase Analytics events, passing each argument as a named event parameter.
 */
using Firebase.Analytics;

public static class FirebaseLogSpaceWar
{
    public static void LogGoldOut(int amount, string where, string item)
    {
        FirebaseAnalytics.LogEvent("gold_out", new Parameter("amount", amount), new Parameter("where", where), new Parameter("item", item));
    }

    public static void LogClickButton(string button)
    {
        FirebaseAnalytics.LogEvent("click_button", new Parameter("button", button));
    }
}
