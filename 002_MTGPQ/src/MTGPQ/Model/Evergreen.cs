/*
 * Evergreen data model built on the shared base class, adding nothing of its own.
 */
using MTGPQ.Data;

namespace MTGPQ.Model
{
	public class Evergreen : DataModelBase<EvergreenData>
	{
		public Evergreen ()
		{

		}
	}
}
