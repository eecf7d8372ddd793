namespace GALROTEC.Flow
{
    public enum VerticalDirection
    {
        TopToBottom
    }
}
