/*
 * A Unity view for an index entry that builds on SagaIndexView and toggles child GameObjects
 * assigned in the inspector. One object marks selection, and four mark the ability text type.
 * SetVanguardType hides all four type objects and then shows the one that matches the given type,
 * so after any call at most one is visible. Every unassigned (null) field is skipped rather than
 * touched.
 */
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.View
{
    public class VanguardIndexView : SagaIndexView
    {
        [Header("Vanguard")]

        [SerializeField] protected GameObject m_pContentPassive;
        [SerializeField] protected GameObject m_pContentPlus;
        [SerializeField] protected GameObject m_pContentMinus;
        [SerializeField] protected GameObject m_pContentNeutral;
        [SerializeField] protected GameObject m_pContentSelected;

        /// <summary>
        /// Replaces the base selection display. Only the selected marker is toggled, and the call
        /// does nothing if that marker is unassigned.
        /// </summary>
        public override void SetSelected(bool bSelected)
        {
            if (m_pContentSelected != null)
            {
                m_pContentSelected.SetActive(bSelected);
            }
        }

        public void SetVanguardType(DescriptionGenerator.TextType eTextType)
        {
            // All four type markers are cleared first, so switching from Plus to Minus never
            // leaves the Plus marker showing.
            if (m_pContentPassive != null)
            {
                m_pContentPassive.SetActive(false);
            }
            if (m_pContentPlus != null)
            {
                m_pContentPlus.SetActive(false);
            }
            if (m_pContentMinus != null)
            {
                m_pContentMinus.SetActive(false);
            }
            if (m_pContentNeutral != null)
            {
                m_pContentNeutral.SetActive(false);
            }

            switch (eTextType)
            {
                case DescriptionGenerator.TextType.AbilityPassive:
                    if (m_pContentPassive != null)
                    {
                        m_pContentPassive.SetActive(true);
                    }
                    break;

                case DescriptionGenerator.TextType.AbilityPlus:
                    if (m_pContentPlus != null)
                    {
                        m_pContentPlus.SetActive(true);
                    }
                    break;

                case DescriptionGenerator.TextType.AbilityMinus:
                    if (m_pContentMinus != null)
                    {
                        m_pContentMinus.SetActive(true);
                    }
                    break;

                case DescriptionGenerator.TextType.AbilityNeutral:
                    if (m_pContentNeutral != null)
                    {
                        m_pContentNeutral.SetActive(true);
                    }
                    break;
                // Any other text type leaves all four markers hidden.
                default:
                    break;
            }
        }
    }
}
