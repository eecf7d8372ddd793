/*
 * Turns mana costs and color flags into the tints, names, letter codes and counts that card views
 * show, and filters costs by color. A cost's colors come from its five positive color amounts; the
 * generic Colorless amount never makes a cost colored, and most helpers fall back to a Colorless
 * value when no color is positive. The single-color helpers start from the colorless value, take
 * the first color they meet, and switch to the multicolor value at the second. OrientationManager
 * picks landscape from the screen's physical diagonal and, as a coroutine, forces the matching
 * orientation for one frame before handing back to autorotation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

using MTGPQ.Data;
using Lorrorio.Core;

public class ManaUtilities
{
    /// <summary>
    /// Colorless also serves as the "nothing picked yet" marker in the single-color helpers, so it
    /// must compare unequal to the other six tints.
    /// </summary>
    public static readonly Color Black = new Color(0.4f, 0.2f, 0.8f);
    public static readonly Color Blue = new Color(0.15f, 0.58f, 0.84f);
    public static readonly Color Red = new Color(1, 0.2f, 0.2f);
    public static readonly Color Green = new Color(0.0f, 0.8f, 0.2f);
    public static readonly Color White = new Color(0.96f, 0.9f, 0.69f);
    public static readonly Color Colorless = new Color(0.56f, 0.74f, 0.84f);
    public static readonly Color Multicolor = new Color(1, 0.94f, 0.29f);


    /// <summary>
    /// Every text color is Color.white, so in GetCardTextColor the test against ColorlessText holds
    /// after any assignment, and the method returns white for every cost.
    /// </summary>
    public static readonly Color BlackText = Color.white;
    public static readonly Color BlueText = Color.white;
    public static readonly Color RedText = Color.white;
    public static readonly Color GreenText = Color.white;
    public static readonly Color WhiteText = Color.white;
    public static readonly Color ColorlessText = Color.white;
    public static readonly Color MulticolorText = Color.white;


    /// <summary>
    /// Makes one pass per color in the order White, Blue, Black, Red, Green, adding a tint for each
    /// entry where FlagsHelper.IsSet reports that color. The output is grouped by color and can
    /// repeat: two entries reporting White add two White tints. An empty list gives an empty
    /// result, with no Colorless fallback.
    /// </summary>
    public static List<Color> GetCardColors(List<ManaColor> manaColors)
    {
        List<Color> colors = new List<Color>();

        // White
        for (int i = 0; i < manaColors.Count; i++)
        {
            if (FlagsHelper.IsSet(manaColors[i], ManaColor.White))
            {
                colors.Add(White);
            }
        }

        // Blue
        for (int i = 0; i < manaColors.Count; i++)
        {
            if (FlagsHelper.IsSet(manaColors[i], ManaColor.Blue))
            {
                colors.Add(Blue);
            }
        }

        // Black
        for (int i = 0; i < manaColors.Count; i++)
        {
            if (FlagsHelper.IsSet(manaColors[i], ManaColor.Black))
            {
                colors.Add(Black);
            }
        }

        // Red
        for (int i = 0; i < manaColors.Count; i++)
        {
            if (FlagsHelper.IsSet(manaColors[i], ManaColor.Red))
            {
                colors.Add(Red);
            }
        }

        // Green
        for (int i = 0; i < manaColors.Count; i++)
        {
            if (FlagsHelper.IsSet(manaColors[i], ManaColor.Green))
            {
                colors.Add(Green);
            }
        }

        return colors;
    }

    /// <summary>
    /// Adds one tint per positive color amount in the order White, Blue, Black, Red, Green, so Blue
    /// 1 and Red 2 give [Blue, Red]. With no positive color amount, even when the cost has generic
    /// mana, the result is a single Colorless tint.
    /// </summary>
    public static List<Color> GetCardColors(ManaData color)
    {
        List<Color> colors = new List<Color>();

        if (color.White > 0)
            colors.Add(White);

        if (color.Blue > 0)
            colors.Add(Blue);

        if (color.Black > 0)
            colors.Add(Black);

        if (color.Red > 0)
            colors.Add(Red);

        if (color.Green > 0)
            colors.Add(Green);

        if (colors.Count == 0)
            colors.Add(Colorless);

        return colors;
    }

    /// <summary>
    /// Checks Black, Blue, Red, Green, White in turn. The first set color replaces Colorless, and
    /// any later one finds a non-Colorless value and switches to Multicolor, which then stays. Blue
    /// with Green gives Blue, then Multicolor.
    /// </summary>
    public static Color GetCardColor(ManaColor color)
    {
        Color manaColor = Colorless;

        if (FlagsHelper.IsSet(color, ManaColor.Black))
        {
            if (manaColor == Colorless)
                manaColor = Black;
            else
                manaColor = Multicolor;
        }

        if (FlagsHelper.IsSet(color, ManaColor.Blue))
        {
            if (manaColor == Colorless)
                manaColor = Blue;
            else
                manaColor = Multicolor;
        }

        if (FlagsHelper.IsSet(color, ManaColor.Red))
        {
            if (manaColor == Colorless)
                manaColor = Red;
            else
                manaColor = Multicolor;
        }

        if (FlagsHelper.IsSet(color, ManaColor.Green))
        {
            if (manaColor == Colorless)
                manaColor = Green;
            else
                manaColor = Multicolor;
        }

        if (FlagsHelper.IsSet(color, ManaColor.White))
        {
            if (manaColor == Colorless)
                manaColor = White;
            else
                manaColor = Multicolor;
        }

        return manaColor;
    }

    /// <summary>
    /// Uses the same rule over positive amounts. Black is checked first, so it is assigned without
    /// the Colorless test.
    /// </summary>
    public static Color GetCardColor(ManaData cost)
    {
        Color color = Colorless;

        if (cost.Black > 0)
            color = Black;

        if (cost.Blue > 0)
        {
            if (color == Colorless)
                color = Blue;
            else
                color = Multicolor;
        }

        if (cost.Red > 0)
        {
            if (color == Colorless)
                color = Red;
            else
                color = Multicolor;
        }

        if (cost.Green > 0)
        {
            if (color == Colorless)
                color = Green;
            else
                color = Multicolor;
        }

        if (cost.White > 0)
        {
            if (color == Colorless)
                color = White;
            else
                color = Multicolor;
        }

        return color;
    }

    /// <summary>
    /// Uses the same rule and fallback as GetCardColors(ManaData), but in the order Black, Blue,
    /// Red, Green, White. Blue with White gives [Blue, White] here and [White, Blue] there.
    /// </summary>
    public static List<Color>GetCardColorsFromManaData(ManaData pCost)
    {
        List<Color> colors = new List<Color> ();

        if (pCost.Black > 0)
            colors.Add(Black);

        if (pCost.Blue > 0)
           colors.Add(Blue);

        if (pCost.Red > 0)
            colors.Add(Red);

        if (pCost.Green > 0)
           colors.Add(Green);

        if (pCost.White > 0)
            colors.Add(White);

        if (colors.Count <= 0)
           colors.Add(Colorless);

        return colors;
    }

    /// <summary>
    /// "Colorless" doubles as the unset marker. One positive color gives its name, and a second
    /// gives "Multicolor".
    /// </summary>
    public static string GetCardColorName(ManaData cost)
    {
        string color = "Colorless";

        if (cost.Black > 0)
            color = "Black";

        if (cost.Blue > 0)
        {
            if (color == "Colorless")
                color = "Blue";
            else
                color = "Multicolor";
        }

        if (cost.Red > 0)
        {
            if (color == "Colorless")
                color = "Red";
            else
                color = "Multicolor";
        }

        if (cost.Green > 0)
        {
            if (color == "Colorless")
                color = "Green";
            else
                color = "Multicolor";
        }

        if (cost.White > 0)
        {
            if (color == "Colorless")
                color = "White";
            else
                color = "Multicolor";
        }

        return color;
    }

    public static Color GetCardTextColor(ManaData cost)
    {
        Color color = ColorlessText;

        if (cost.Black > 0)
            color = BlackText;

        if (cost.Blue > 0)
        {
            if (color == ColorlessText)
                color = BlueText;
            else
                color = MulticolorText;
        }

        if (cost.Red > 0)
        {
            if (color == ColorlessText)
                color = RedText;
            else
                color = MulticolorText;
        }

        if (cost.Green > 0)
        {
            if (color == ColorlessText)
                color = GreenText;
            else
                color = MulticolorText;
        }

        if (cost.White > 0)
        {
            if (color == ColorlessText)
                color = WhiteText;
            else
                color = MulticolorText;
        }

        return color;
    }

    /// <summary>
    /// Generic mana counts toward the total: Colorless 2, Blue 1 and Red 1 give 4. Awaken and
    /// StoredMana are left out.
    /// </summary>
    public static int GetCMC(ManaData cost)
    {
        int CMC = 0;
        CMC += cost.Colorless;
        CMC += cost.Black;
        CMC += cost.Blue;
        CMC += cost.Green;
        CMC += cost.Red;
        CMC += cost.White;

        return CMC;
    }

    /// <summary>
    /// The cost above with Awaken 3 and StoredMana 0 gives 7.
    /// </summary>
    public static int GetTotalManaAccumulated(ManaData cost)
    {
        int total = GetCMC(cost);
        total += cost.Awaken;
        total += cost.StoredMana;

        return total;
    }

    /*
     * Check if we add the mana cost for this card.
     * For ex: Hide card shouldn't have a mana cost as it's a side of another card.
     * */
    public static bool IsManaCostDisplayed (CardData pCardData, bool bDoNotForce = false)
    {
        // Tokens never show a cost. A DoubleSidedBack card shows one only when bDoNotForce is
        // false and ForceShowMana is set. Every other card shows it.
        bool shouldDisplay = true;

        if (pCardData.Series == SeriesType.Tokens)
        {
            shouldDisplay = false;
        }
        else if (pCardData.TransformType == CardTransformType.DoubleSidedBack)
        {
            if (bDoNotForce)
            {
                shouldDisplay = false;
            }
            else
            {
                if (pCardData.ForceShowMana)
                    shouldDisplay = true;
                else
                    shouldDisplay = false;
            }
        }
        
        return shouldDisplay;
    }

    /*
     * Method to check if mana data has the same mana color array.
     * */
    public static bool CheckManaFilter(ManaData manaData, List<ManaColor> colors, BooleanOperator bOperator = BooleanOperator.Or)
    {
        // ManaColor.Colorless stands in when no color is positive, so a Colorless filter matches a
        // cost that has only generic mana.
        List<ManaColor> cardColors = new List<ManaColor>();
        if (manaData.Green > 0)
        {
            cardColors.Add(ManaColor.Green);
        }

        if (manaData.Red > 0)
        {
            cardColors.Add(ManaColor.Red);
        }

        if (manaData.Blue > 0)
        {
            cardColors.Add(ManaColor.Blue);
        }

        if (manaData.Black > 0)
        {
            cardColors.Add(ManaColor.Black);
        }

        if (manaData.White > 0)
        {
            cardColors.Add(ManaColor.White);
        }

        if (cardColors.Count == 0)
            cardColors.Add(ManaColor.Colorless);

        // A null or empty filter accepts every cost, whatever the operator.
        if (colors == null || colors.Count <= 0)
            return true;

        // Or returns true at the first filter color the card has. And returns false at the first
        // one it lacks. Non returns false at the first one it has. For a Blue and Red card with
        // the filter [Blue, Green], Or is true at Blue, And is false at Green, and Non is false at
        // Blue.
        for (int i = 0; i < colors.Count; i++)
        {
            if (bOperator == BooleanOperator.Or && cardColors.Contains(colors[i]))
            {
                return true;
            }
            else if ((bOperator == BooleanOperator.And && !cardColors.Contains(colors[i])))
            {
                return false;
            }
            else if ((bOperator == BooleanOperator.Non && cardColors.Contains(colors[i])))
            {
                return false;
            }
        }

        // Control reaches here only with no early exit. For Or, nothing matched, so the result is
        // false. And, Non and any other operator value return true.
        if (bOperator == BooleanOperator.Or)
            return false;
        return true;
    }

    /// <summary>
    /// Only the five color amounts count, which gives the same answer as IsManaDataColorless.
    /// </summary>
    public static bool IsColorless(ManaData cost)
    {
        return cost.Black == 0 && cost.Red == 0 && cost.Green == 0 && cost.Blue == 0 && cost.White == 0;
    }

    /// <summary>
    /// ManaColor.Colorless is appended only when no color amount is positive, so the list is never
    /// empty.
    /// </summary>
    public static List<ManaColor> GetCardManaColors(ManaData color)
    {
        List<ManaColor> colors = new List<ManaColor>();

        if (color.White > 0)
            colors.Add(ManaColor.White);

        if (color.Blue > 0)
            colors.Add(ManaColor.Blue);

        if (color.Black > 0)
            colors.Add(ManaColor.Black);

        if (color.Red > 0)
            colors.Add(ManaColor.Red);

        if (color.Green > 0)
          colors.Add(ManaColor.Green);

        if (ManaUtilities.IsManaDataColorless(color))
            colors.Add(ManaColor.Colorless);

        return colors;
    }

    public static bool IsManaDataColorless(ManaData color)
    {
        if (color.White > 0)
            return false;

        if (color.Blue > 0)
            return false;

        if (color.Black > 0)
            return false;

        if (color.Red > 0)
            return false;

        if (color.Green > 0)
            return false;

        return true;
    }

    /// <summary>
    /// Appends a one-letter code per color, with U for Blue, and skips letters the string already
    /// holds, so "WB" with [Blue, Black] becomes "WBU". An entry equal to none of the five colors
    /// leaves the code empty, and String.Contains with an empty string is true, so nothing is added
    /// for it.
    /// </summary>
    public static string ManaColorsToString (string existingColors, List<ManaColor> newColors)
    {
        if (existingColors == null || existingColors == string.Empty)
        {
            existingColors = string.Empty;
        }

        for (int i = 0; i < newColors.Count; i++)
        {
            string newManaString = string.Empty;
            if (newColors[i] == ManaColor.Black)
            {
                newManaString = "B";
            }
            if (newColors[i] == ManaColor.Red)
            {
                newManaString = "R";
            }
            if (newColors[i] == ManaColor.Green)
            {
                newManaString = "G";
            }
            if (newColors[i] == ManaColor.White)
            {
                newManaString = "W";
            }
            if (newColors[i] == ManaColor.Blue)
            {
                newManaString = "U";
            }
                        
            if (!existingColors.Contains(newManaString))
            {
                existingColors += newManaString;
            }
        }

        return existingColors;
    }

    /// <summary>
    /// Only an exact one-letter code matches. Anything else, null included, gives Color.white
    /// rather than the Colorless tint.
    /// </summary>
    public static Color ColorFromString (string colorString)
    {
        if (colorString == "B")
        {
            return Black;
        }
        else if (colorString == "R")
        {
            return Red;
        }
        else if (colorString == "G")
        {
            return Green;
        }
        else if (colorString == "W")
        {
            return White;
        }
        else if (colorString == "U")
        {
            return Blue;
        }

        return Color.white;
    }

    /// <summary>
    /// Always returns five entries in the fixed slots White, Blue, Black, Red, Green, with
    /// Color.black for absent letters. "UR" gives [black, Blue, black, Red, black], and null gives
    /// five black entries.
    /// </summary>
    public static List<Color>ColorsFromString (string colorString)
    {
        if (colorString == null)
        {
            colorString = string.Empty;
        }

        List<Color> colors = new List<Color>();

        if (colorString.Contains("W"))
        {
            colors.Add(White);
        }
        else
        {
            colors.Add(Color.black);
        }

        if (colorString.Contains("U"))
        {
            colors.Add(Blue);
        }
        else
        {
            colors.Add(Color.black);
        }

        if (colorString.Contains("B"))
        {
            colors.Add(Black);
        }
        else
        {
            colors.Add(Color.black);
        }

        if (colorString.Contains("R"))
        {
            colors.Add(Red);
        }
        else
        {
            colors.Add(Color.black);
        }

        if (colorString.Contains("G"))
        {
            colors.Add(Green);
        }
        else
        {
            colors.Add(Color.black);
        }

        return colors;
    }

    public static bool IsMulticolor (ManaData pManaData)
    {
        // hasManaType records whether an earlier color was positive, so the method returns true at
        // the second positive color. One color or none falls through to false.
        bool hasManaType = pManaData.White > 0;

        if (pManaData.Blue > 0)
        {
            if (hasManaType)
                return true;

            hasManaType = true;
        }

        if (pManaData.Black > 0)
        {
            if (hasManaType)
                return true;

            hasManaType = true;
        }

        if (pManaData.Red > 0)
        {
            if (hasManaType)
                return true;

            hasManaType = true;
        }

        if (pManaData.Green > 0)
        {
            if (hasManaType)
                return true;
        }

        return false;
    }
}

namespace MTGPQ.View
{
    public static class OrientationManager
    {
        /// <summary>
        /// Threshold on the screen diagonal, in inches.
        /// </summary>
        const float kMinLandscapeScreenSize = 6f;
        /// <summary>
        /// The diagonal in pixels divided by dpi gives inches. A 1536 by 2048 screen at 264 dpi has
        /// a 2560-pixel diagonal, about 9.7 inches, so the result is true. If Screen.dpi is 0, the
        /// float division gives infinity and the result is also true.
        /// </summary>
        public static bool ShouldLandscape()
        {
            float screenX = Screen.width;
            float screenY = Screen.height;
            float size = Mathf.Sqrt(Mathf.Pow(screenX, 2) + Mathf.Pow(screenY, 2));
            float inches = size / Screen.dpi;

            bool isTablet = inches > kMinLandscapeScreenSize;
            return isTablet;
        }

        /// <summary>
        /// This is an iterator, so none of it runs until something drives it, such as
        /// StartCoroutine. It limits autorotation to the landscape pair or the portrait pair, then
        /// forces the orientation that matches how the device is held.
        /// </summary>
        public static IEnumerator ToggleOrientations(bool landscape)
        {
            Screen.autorotateToLandscapeLeft = landscape;
            Screen.autorotateToLandscapeRight = landscape;
            Screen.autorotateToPortrait = !landscape;
            Screen.autorotateToPortraitUpsideDown = !landscape;
            UnityEngine.ScreenOrientation targetPortrait = UnityEngine.ScreenOrientation.Portrait;
            UnityEngine.ScreenOrientation targetLandscape = UnityEngine.ScreenOrientation.LandscapeLeft;
            // Face-up, face-down and unknown readings keep the Portrait and LandscapeLeft
            // defaults.
            switch (Input.deviceOrientation)
            {
                case DeviceOrientation.PortraitUpsideDown:
                    targetPortrait = UnityEngine.ScreenOrientation.PortraitUpsideDown;
                    break;
                case DeviceOrientation.LandscapeLeft:
                    targetLandscape = UnityEngine.ScreenOrientation.LandscapeLeft;
                    break;
                case DeviceOrientation.LandscapeRight:
                    targetLandscape = UnityEngine.ScreenOrientation.LandscapeRight;
                    break;
            }

            Screen.orientation = landscape ? targetLandscape : targetPortrait;
            // Exit the inherited restriction.
            yield return null;
            // Set after the yield so the forced orientation holds for one frame. Autorotation then
            // moves only among the orientations allowed above.
            Screen.orientation = UnityEngine.ScreenOrientation.AutoRotation;

        }
    }
}
