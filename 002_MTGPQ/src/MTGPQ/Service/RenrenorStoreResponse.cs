/*
 * Pairs an integer status code with a string of response data.
 */
namespace MTGPQ.Service
{
	public class RenrenorStoreResponse
	{
		public int statusCode;
		public string data;
	}
}
