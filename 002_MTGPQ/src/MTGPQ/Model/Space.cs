
/*
 * Holds only a string Id, which is null until assigned through the setter.
 */
namespace MTGPQ.Model
{
	public class Space
	{
		#region Member Variables
		
		private string _id;

		#endregion

		public Space()
		{
		}
		
		#region Properties
		
		public string Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}
		
		#endregion
	}
}
