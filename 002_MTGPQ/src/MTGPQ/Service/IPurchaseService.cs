using System.Collections.Generic;
using MTGPQ.Model;
using MTGPQ.Service.Generic;

namespace MTGPQ.Service
{
	/// <summary>
	/// The game's purchase service as the service locator holds it
	/// </summary>
	public interface IPurchaseService : IService
	{
		IEnumerator<ServiceRequestStatus<Product>> GetStarterPackProduct();
	}
}
