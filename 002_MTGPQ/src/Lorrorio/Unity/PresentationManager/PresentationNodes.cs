using System;
using Lorrorio.Unity.Flow;

namespace Lorrorio.Unity.PresentationManager
{
	[Serializable]
	public class SetRelativeTargetNode : FlowNode
	{
	}

	[Serializable]
	public class EventDispatcherViewNode : FlowNode
	{
	}

	[Serializable]
	public class PresentationStateContextViewNode : FlowNode
	{
	}

	[Serializable]
	public class CurrentPresentationNode : FlowNode
	{
	}

	[Serializable]
	public class LoadLevelNode : FlowNode
	{
	}

	[Serializable]
	public class SubPresentationNode : FlowNode
	{
	}
}
