namespace MTGPQ.Events
{
    public enum UpgradeVaultEvents
    {
        OnStarterPackBought,
    }
}
