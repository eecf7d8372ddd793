using System;
using MTGPQ.Data;
using UnityEngine;

namespace MTGPQ.Controller
{
	/// <summary>
	/// The prefab a special offer's popup shows for a promotion's layout
	/// </summary>
	[Serializable]
	public class LayoutParameter
	{
		public WidgetPromotionLayout LayoutType;
		public GameObject Prefab;
	}
}
