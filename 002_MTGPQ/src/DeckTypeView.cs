/*
 * Shows or hides five deck-type icon objects so that at most one badge is visible. Unity stores
 * the class's object references inside whichever component holds it. Every method touches all five
 * fields, so each must be assigned before any call.
 */
using System;
using UnityEngine;

[Serializable]
public class DeckTypeView
{
    public GameObject EventIcon;
    public GameObject CustomIcon;
    public GameObject ThemeBeginnerIcon;
    public GameObject ThemeIntermediateIcon;
    public GameObject ThemeExertIcon;

    public void SetCustom()
    {
        EventIcon.SetActive(false);
        CustomIcon.SetActive(true);
        ThemeBeginnerIcon.SetActive(false);
        ThemeIntermediateIcon.SetActive(false);
        ThemeExertIcon.SetActive(false);
    }

    public void SetEvent()
    {
        EventIcon.SetActive(true);
        CustomIcon.SetActive(false);
        ThemeBeginnerIcon.SetActive(false);
        ThemeIntermediateIcon.SetActive(false);
        ThemeExertIcon.SetActive(false);
    }

    /// <summary>
    /// Tier 1, 2 and 3 select the beginner, intermediate and exert icons. Any other value, such as
    /// 0 or 4, leaves all five hidden.
    /// </summary>
    public void SetTheme(int tier)
    {
        EventIcon.SetActive(false);
        CustomIcon.SetActive(false);
        ThemeBeginnerIcon.SetActive(tier == 1);
        ThemeIntermediateIcon.SetActive(tier == 2);
        ThemeExertIcon.SetActive(tier == 3);
    }

    /// <summary>
    /// Sets all five icons to the same state at once, unlike the other methods, which leave at most
    /// one visible.
    /// </summary>
    public void SetIconsActive(bool bActive)
    {
        EventIcon.SetActive(bActive);
        CustomIcon.SetActive(bActive);
        ThemeBeginnerIcon.SetActive(bActive);
        ThemeIntermediateIcon.SetActive(bActive);
        ThemeExertIcon.SetActive(bActive);
    }
}
