// A component of a selection list's item that is told the datum the item shows.
public interface IUISelectionListShowDataCallbackReceiver<T>
{
	void ShowData(T data);
}
