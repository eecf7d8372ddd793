using UnityEngine;

namespace GALROTEC.Flow
{
    /// <summary>
    /// Marks a serialized direction (the named field of it) as a unit vector in the inspector
    /// </summary>
    public class UnitDirectionAttribute : PropertyAttribute
    {
        public UnitDirectionAttribute(string field)
        {
        }
    }
}
