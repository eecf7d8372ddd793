/*
 * Wraps text in rich-text colour tags and turns names into a lower-first form.
 */
using System;
using System.Linq;
using UnityEngine;
using MTGPQ.Data;

namespace MTGPQ.Utilities
{
	public static class TextUtil
	{
		public static string Colorize( object input, Color color )
		{
			return Colorize( input.ToString(), color );
		}

		public static string Colorize( string input, Color color )
		{
            // Uses the short <#RRGGBB> tag. ToHtmlStringRGB drops alpha, so Color.red gives
            // "<#FF0000>text</color>".
            return string.Format( "<#{0}>{1}</color>", ColorUtility.ToHtmlStringRGB(color), input );
		}

		public static string Colorize( object input, string color )
		{
			return Colorize( input.ToString(), color );
		}

		/// <summary>
		/// The color string is inserted as given, such as "red" or "#FF0000".
		/// </summary>
		public static string Colorize( string input, string color )
		{
			return string.Format( "<color={0}>{1}</color>", color, input );
		}

        /// <summary>
        /// Same hex colour as Colorize, but in the &lt;color=#RRGGBB&gt; form.
        /// </summary>
        public static string ColorizeUGUI( string input, Color color )
        {
            return string.Format( "<color=#{0}>{1}</color>", ColorUtility.ToHtmlStringRGB(color), input );
        }

        /// <summary>
        /// Lowercases the first character and, when underscores exist, strips them from the rest:
        /// "Foo_Bar" becomes "fooBar". Null or empty input gives an empty string.
        /// </summary>
        public static string FirstCharToLower( this string input )
        {
            if( false == string.IsNullOrEmpty( input ) )
            {
                if( input.Contains( "_" ) )
                {
                    return Char.ToLowerInvariant( input[ 0 ] ) + input.Substring( 1 ).Replace( "_", string.Empty );
                }
                return Char.ToLowerInvariant( input[ 0 ] ) + input.Substring( 1 );
            }
            return string.Empty;
        }
	}
}
