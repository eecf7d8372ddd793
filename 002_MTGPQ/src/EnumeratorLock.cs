// A lock a routine waits on until another callback opens it: locked when made
public class EnumeratorLock
{
    public EnumeratorLock()
    {
        IsLocked = true;
    }

    public bool IsLocked { get; set; }
}
