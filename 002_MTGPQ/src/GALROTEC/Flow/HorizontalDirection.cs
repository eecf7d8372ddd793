namespace GALROTEC.Flow
{
    public enum HorizontalDirection
    {
        LeftToRight
    }
}
