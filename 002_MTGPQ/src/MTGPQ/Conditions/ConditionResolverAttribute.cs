/*
 * Attribute marking a condition class with the ConditionType it handles; the type is set once by
 * the constructor and read back through the read-only type property.
 */
using System;
using MTGPQ.Data;

namespace MTGPQ.Conditions
{
    public class ConditionResolverAttribute : Attribute
    {

        //
        // Attributes
        //
        ConditionType _type;

        //
        // Properties
        //
        public ConditionType type
        {
            get
            {
                return _type;
            }
        }

        //
        // Methods
        //
        public ConditionResolverAttribute(ConditionType type)
        {
            _type = type;
        }
    }
}
