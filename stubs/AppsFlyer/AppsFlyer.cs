// Plain stand-in of the AppsFlyer SDK (install attribution): nothing is tracked here, so the device has no AppsFlyer id.
public static class AppsFlyer
{
    public static string getAppsFlyerId()
    {
        return string.Empty;
    }
}
