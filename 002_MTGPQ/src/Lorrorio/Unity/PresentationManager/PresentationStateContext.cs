using System;
using System.Reflection;
using UnityEngine;

namespace Lorrorio.Unity.PresentationManager
{
	public enum ContextFields
	{
		Game,
		Self
	}

	/// <summary>
	/// Marks a context's field that the context fills itself when it wakes: Game with its root object, Self with itself
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class PresentationStateContextFieldAttribute : Attribute
	{
		public PresentationStateContextFieldAttribute(ContextFields field)
		{
			Field = field;
		}

		public PresentationStateContextFieldAttribute(int field) : this((ContextFields)field)
		{
		}

		public ContextFields Field { get; private set; }
	}

	/// <summary>
	/// What a scene hands its presentation state: registered in the context repo while it lives
	/// </summary>
	public class PresentationStateContext : MonoBehaviour
	{
		private static PresentationStateContextRepo s_repo;

		/// <summary>
		/// The repo the contexts register in: every repo reads the one registry of the contexts
		/// </summary>
		protected PresentationStateContextRepo _repo
		{
			get
			{
				if (s_repo == null)
				{
					s_repo = ScriptableObject.CreateInstance<PresentationStateContextRepo>();
				}
				return s_repo;
			}
		}

		public virtual void Awake()
		{
			for (Type type = GetType(); type != typeof(PresentationStateContext); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					PresentationStateContextFieldAttribute attribute = field.GetCustomAttribute<PresentationStateContextFieldAttribute>();
					if (attribute != null)
					{
						// The ids other versions give as numbers don't tell the two apart: the field's type does
						object value = field.FieldType == typeof(GameObject) ? transform.root.gameObject : field.FieldType.IsInstanceOfType(this) ? this : null;
						if (value != null)
						{
							field.SetValue(this, value);
						}
					}
				}
			}
			_repo.Register(this);
		}

		public virtual void OnDestroy()
		{
			_repo.Unregister(this);
		}
	}
}
