/*
 * Parses an enum member by name without throwing. Enum.IsDefined matches names case-sensitively,
 * so null, "1" or a wrong-case name gives false and default(TEnum).
 */
using System;

namespace MTGPQ
{
    public static class EnumExtension
    {
        public static bool TryParse<TEnum>( string value, out TEnum result )
          where TEnum : struct, IConvertible
        {
          bool bDefined = value != null && Enum.IsDefined( typeof( TEnum ), value );
          result = bDefined ? (TEnum)Enum.Parse( typeof( TEnum ), value ) : default( TEnum );
          return bDefined;
        }
    }
}
