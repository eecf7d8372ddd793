namespace GALROTEC.Flow
{
    public enum UIContainerDisplayMode
    {
        DisplayAll
    }
}
