using MTGPQ.Data;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	// The action an AI decision chooses for (its targets), under its name
	public class ActionContext
	{
		private string _name;
		private ActionData _actionData;

		public ActionContext(string sName, ActionData pActionData)
		{
			_name = sName;
			_actionData = pActionData;
		}

		public void AddToContextDictionary(ContextDictionary pDictionary)
		{
			pDictionary.SetContext(_name, _actionData);
		}
	}
}
