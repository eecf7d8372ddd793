/*
 * Reads and writes fields and properties by name at runtime. GetFieldValue and SetFieldValue share
 * a lookup that walks the base-class chain. SetPropertyInfo converts the incoming value to the
 * property's type and does nothing when the property is missing or read-only, or when conversion
 * to a non-enum type fails.
 */
using System;
using System.Reflection;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Utilities
{
	public static class ReflectionHelper 
	{
		/// <summary>
		/// Walks up BaseType because GetField doesn't return private fields declared on base
		/// classes. Names match case-insensitively, and the first match from the most derived type
		/// wins.
		/// </summary>
		private static FieldInfo GetFieldInfo(Type type, string fieldName)
		{
			FieldInfo fi;

			do 
			{
				fi = type.GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public
				                               | BindingFlags.IgnoreCase | BindingFlags.FlattenHierarchy | BindingFlags.SetProperty);
				type = type.BaseType;
			} while (fi == null && type != null);

			return fi;
		}

		public static object GetFieldValue(this object obj, string fieldName, bool bCreateIfNull = false)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}

			Type objType = obj.GetType();
			FieldInfo fi = GetFieldInfo(objType, fieldName);

			// A missing field returns null, the same result as a field holding null.
			if (fi == null)
			{
				return null;
			}

			var val = fi.GetValue(obj);
			if (val == null && bCreateIfNull)
			{
				// Needs a parameterless constructor on the field type. The new instance is stored
				// back through SetFieldValue before it is returned.
				val = Activator.CreateInstance(fi.FieldType);
				SetFieldValue(obj, fieldName, val);
			}

			return val;
		}

		public static void SetFieldValue(this object obj, string fieldName, object val)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}

			Type objType = obj.GetType();
			FieldInfo fi = GetFieldInfo(objType, fieldName);

			if (fi == null)
			{
				// Unlike GetFieldValue, a missing field throws here.
				throw new ArgumentOutOfRangeException("fieldName", string.Format("Couldn't find field {0} in type {1}", fieldName, objType.FullName));
			}

            fi.SetValue(obj, val);
		}

	    private static PropertyInfo GetPropertyInfo(Type type, string fieldName)
	    {
            var fi = type.GetProperty(fieldName, BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.Public);

	        return fi;

	    }

	    public static T ConvertTo<T>(object value)
	    {
	        // Throws when Convert.ChangeType cannot convert the value.
	        return (T) Convert.ChangeType(value, typeof(T));
	    }
        public static void SetPropertyInfo(this object obj, string fieldName, object val)
	    {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            Type objType = obj.GetType();
            PropertyInfo fi = GetPropertyInfo(objType, fieldName);

            if (fi == null)
            {
                return;
            }

            if (fi.CanWrite)
            {
                var fieldType = fi.PropertyType;
                if (fieldType.IsEnum)
                {
                    // Enum.ToObject expects an integral or enum val, and this path is outside the
                    // try, so other values throw.
                    fi.SetValue(obj, Enum.ToObject(fieldType, val), null);
                    return;
                }

                try
                {
                    // Example: val "12" for an int property sets 12; "abc" leaves the property
                    // unchanged because the exception is swallowed.
                    fi.SetValue(obj, Convert.ChangeType(val, fieldType), null);
                }
                catch (Exception)
                {
                    // ignored
                }
            }
            
	    }



	}
}
