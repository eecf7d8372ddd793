namespace MTGPQ.Service
{
	// The states of a service request by their older names: gathering data is a request still running
	public static class ServiceState
	{
		public const ServiceRequestStatusState kGatheringData = ServiceRequestStatusState.Active;
	}
}
