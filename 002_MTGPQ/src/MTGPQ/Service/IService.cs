namespace MTGPQ.Service
{
	public interface IService
	{
	}
}
