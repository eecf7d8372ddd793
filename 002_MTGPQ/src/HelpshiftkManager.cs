// Plain stand-in of the Helpshift support SDK's manager: the SDK is not here, so it does nothing.
using Lorrorio.Core;

public class HelpshiftkManager : SingletonBehaviour<HelpshiftkManager>
{
	public void Initialize()
	{
	}
}
