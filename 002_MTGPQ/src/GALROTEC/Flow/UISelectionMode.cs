namespace GALROTEC.Flow
{
    public enum UISelectionMode
    {
    }
}
