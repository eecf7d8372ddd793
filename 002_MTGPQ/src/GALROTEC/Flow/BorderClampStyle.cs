namespace GALROTEC.Flow
{
    public enum BorderClampStyle
    {
    }
}
