namespace Lorrorio.Unity.BuildTools
{
	// Names the service and configured item a configuration is refreshed from.
	public class DefaultServiceURLProvider
	{
		public DefaultServiceURLProvider(ServiceId serviceId, ConfiguredItem configuredItem)
		{
			ServiceId = serviceId;
			ConfiguredItem = configuredItem;
		}

		public ServiceId ServiceId { get; private set; }
		public ConfiguredItem ConfiguredItem { get; private set; }
	}
}
