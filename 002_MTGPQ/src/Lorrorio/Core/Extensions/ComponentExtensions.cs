using System;
using System.Reflection;
using UnityEngine;

namespace Lorrorio.Core.Extensions
{
	public static class ComponentExtensions
	{
		public static Component CopyComponentTo(this Component pSource, GameObject pTarget)
		{
			Type pType = pSource.GetType();
			Component pCopy = pTarget.AddComponent(pType);
			for (Type t = pType; t != null && t.Assembly == typeof(ComponentExtensions).Assembly; t = t.BaseType)
			{
				foreach (FieldInfo pField in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!typeof(UnityEngine.Object).IsAssignableFrom(pField.FieldType))
					{
						pField.SetValue(pCopy, pField.GetValue(pSource));
					}
				}
			}
			return pCopy;
		}
	}
}
