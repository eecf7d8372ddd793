using UnityEngine;


namespace Lorrorio.Unity.Debugger
{
    public class ColorConverter
    {
        /// <summary>
        /// Gets the hexadecimal character equivalent of the supplied value.
        /// </summary>
        /// <param name="num">Num.</param>
        private static string GetHex(int num)
        {
            string chars = "0123456789ABCDEF";
            string ret = string.Empty + chars[num];
            return ret;
        }

        /// <summary>
        /// Gets the integer equivalent of the supplied hexadecimal digit.
        /// </summary>
        /// <returns>The to int.</returns>
        /// <param name="hexChar">Hex character.</param>
        private static int HexToInt(char hexChar)
        {
            switch (hexChar)
            {
                case '0' : return 0;
                case '1' : return 1;
                case '2' : return 2;
                case '3' : return 3;
                case '4' : return 4;
                case '5' : return 5;
                case '6' : return 6;
                case '7' : return 7;
                case '8' : return 8;
                case '9' : return 9;
                case 'A' : return 10;
                case 'B' : return 11;
                case 'C' : return 12;
                case 'D' : return 13;
                case 'E' : return 14;
                case 'F' : return 15;
            }
            return -1; //Invalid hex character.
        }

        /// <summary>
        /// Converts a Unity Color to a hexadecimal string.
        /// </summary>
        /// <param name="color">Color.</param>
        public static string RGBToHex(Color color)
        {
            float r = color.r * 255;
            float g = color.g * 255;
            float b = color.b * 255;
            float a = color.a * 255;

            string r1 = GetHex(Mathf.RoundToInt(r) / 16);
            string r2 = GetHex(Mathf.RoundToInt(r) % 16);
            string g1 = GetHex(Mathf.RoundToInt(g) / 16);
            string g2 = GetHex(Mathf.RoundToInt(g) % 16);
            string b1 = GetHex(Mathf.RoundToInt(b) / 16);
            string b2 = GetHex(Mathf.RoundToInt(b) % 16);
            string a1 = GetHex(Mathf.RoundToInt(a) / 16);
            string a2 = GetHex(Mathf.RoundToInt(a) % 16);

            return (r1 + r2 + g1 + g2 + b1 + b2 + a1 + a2);
        }

        /// <summary>
        /// Converts a hexadecimal colour string into a Unity RGB Color value.
        /// </summary>
        /// <param name="color">Color.</param>
        public static Color HexToRGB(string color)
        {
            color = color.ToUpper();

            float r = ((HexToInt(color[1]) + (HexToInt(color[0]) * 16f)) / 255f);
            float g = ((HexToInt(color[3]) + (HexToInt(color[2]) * 16f)) / 255f);
            float b = ((HexToInt(color[5]) + (HexToInt(color[4]) * 16f)) / 255f);
            float a = 1f;

            if (color.Length == 8)
            {
                a = ((HexToInt(color[7]) + (HexToInt(color[6]) * 16f)) / 255f);
            }

            Color convert = new Color { r = r, g = g, b = b, a = a };

            return convert;
        }
    }
}
