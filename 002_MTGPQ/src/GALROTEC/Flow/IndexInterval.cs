namespace GALROTEC.Flow
{
    public struct IndexInterval
    {
        public int FirstIndex;
        public int LastIndex;

        public IndexInterval(int firstIndex, int lastIndex)
        {
            FirstIndex = firstIndex;
            LastIndex = lastIndex;
        }
    }
}
