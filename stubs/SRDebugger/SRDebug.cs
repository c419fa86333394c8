// Stand-in for SRDebugger's SRDebug: Init starts the in-game debug console, which here only records that it was started.
public static class SRDebug
{
    public static bool IsInitialized { get; private set; }

    public static void Init()
    {
        IsInitialized = true;
    }
}
