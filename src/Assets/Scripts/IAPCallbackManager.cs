using DorleNoGame.Tools;

public class IAPCallbackManager : PersistentSingleton<IAPCallbackManager>
{
    public bool isServerPush;
}
