namespace GALROTEC.Flow
{
    public enum UIDragMode
    {
        Velocity
    }
}
