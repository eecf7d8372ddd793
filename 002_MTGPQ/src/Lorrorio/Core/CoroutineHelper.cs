namespace Lorrorio.Core
{
	public class CoroutineHelper : IndestructibleSingletonBehaviour<CoroutineHelper>
	{
	}
}
