using System;
using UnityEngine;

namespace Lorrorio.Unity.Flow
{
	[Serializable]
	public class FlowNode
	{
		[SerializeField]
		private int _id;

		[SerializeField]
		private int _outputConnection = -1;

		public int Id { get { return _id; } }

		public int OutputConnection { get { return _outputConnection; } }
	}

	[Serializable]
	public class StartNode : FlowNode
	{
		[SerializeField]
		private string _name;

		public string Name { get { return _name; } }
	}

	[Serializable]
	public class FlowNodeConnection
	{
		[SerializeField]
		private int _id;

		[SerializeField]
		private int _to;

		public int Id { get { return _id; } }

		public int To { get { return _to; } }
	}
}
