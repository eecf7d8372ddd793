using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.Unity.Flow
{
	/// <summary>
	/// A graph of nodes joined by connections, walked from its start node
	/// </summary>
	[Serializable]
	public class DefaultFlow : IFlow
	{
		[SerializeField]
		private string _guid = System.Guid.NewGuid().ToString();

		[SerializeField]
		private List<StartNode> _startNode = new List<StartNode>();

		[SerializeField]
		private List<FlowNodeConnection> _connections = new List<FlowNodeConnection>();

		private IHost _host;

		protected virtual IList<IList> _nodesLists => new List<IList> { _startNode };

		public string Guid { get { return _guid; } }

		public IHost Host { get { return _host; } }

		public StartNode StartNode { get { return _startNode.Count > 0 ? _startNode[0] : null; } }

		public void Init(IHost host)
		{
			_host = host;
		}

		public FlowNode GetNode(int id)
		{
			foreach (IList nodes in _nodesLists)
			{
				foreach (FlowNode node in nodes)
				{
					if (node.Id == id)
					{
						return node;
					}
				}
			}
			return null;
		}

		public FlowNodeConnection GetConnection(int id)
		{
			return _connections.Find(connection => connection.Id == id);
		}

		public bool HasConnection(int id)
		{
			return GetConnection(id) != null;
		}

		public IFlowEnumerator CreateFlowEnumerator(string name)
		{
			return new FlowEnumerator(this, _startNode.Find(node => node.Name == name) ?? StartNode);
		}

		private class FlowEnumerator : IFlowEnumerator
		{
			private readonly DefaultFlow _flow;
			private readonly FlowNode _start;
			private FlowNode _current;

			public FlowEnumerator(DefaultFlow flow, FlowNode start)
			{
				_flow = flow;
				_start = start;
			}

			public object Current { get { return _current; } }

			public bool MoveNext()
			{
				if (_current == null)
				{
					_current = _start;
				}
				else
				{
					FlowNodeConnection connection = _flow.GetConnection(_current.OutputConnection);
					_current = connection != null ? _flow.GetNode(connection.To) : null;
				}
				return _current != null;
			}

			public void Reset()
			{
				_current = null;
			}

			public bool IsResetable()
			{
				return true;
			}
		}
	}
}
