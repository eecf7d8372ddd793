/*
 * Reads the user's color mastery figures for each of the five mana colors from the profile held by
 * ApplicationContextProxy and pushes them into a view when the component starts. Each color gets
 * three values: a ratio, a tier index and a text form of the ratio. The component also exposes an
 * action that opens a Helpshift ticket about color mastery.
 */
using Lorrorio.Core;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Controller
{
    public class ColorMasteryController : MonoBehaviour
    {
        /// <summary>
        /// Private but serialized, so the view is assigned in the Inspector. Start writes into it
        /// on its first line, so it must be set before the scene runs.
        /// </summary>
        [SerializeField]
        private ColorMasteryView _colorMasteryView;

        public ColorMasteryController()
        {
        }

        /// <summary>
        /// Unity calls Start once, before the component's first frame. The figures are read only
        /// here, so later changes to the profile are not shown until the component starts again.
        /// </summary>
        private void Start()
        {
            // The same three profile getters repeat for every color, with only the ManaColor
            // argument changed. The tier index is what the view receives through its tier-image
            // setter. Adding a color needs another block like this one and matching setters on the
            // view.
            var redRatio = ApplicationContextProxy.UserProfile.GetColorMasteryValueTierRatio(MTGPQ.Data.ManaColor.Red);
            var redTierImage = ApplicationContextProxy.UserProfile.GetColorMasteryTierIndex(MTGPQ.Data.ManaColor.Red);
            var redRatioText = ApplicationContextProxy.UserProfile.GetColorMasteryValueTierRatioText(MTGPQ.Data.ManaColor.Red);
            _colorMasteryView.SetRedRatio(redRatio);
            _colorMasteryView.SetRedTierImage(redTierImage);
            _colorMasteryView.SetRedRatioText(redRatioText);

            var blueRatio = ApplicationContextProxy.UserProfile.GetColorMasteryValueTierRatio(MTGPQ.Data.ManaColor.Blue);
            var blueTierImage = ApplicationContextProxy.UserProfile.GetColorMasteryTierIndex(MTGPQ.Data.ManaColor.Blue);
            var blueRatioText = ApplicationContextProxy.UserProfile.GetColorMasteryValueTierRatioText(MTGPQ.Data.ManaColor.Blue);
            _colorMasteryView.SetBlueRatio(blueRatio);
            _colorMasteryView.SetBlueTierImage(blueTierImage);
            _colorMasteryView.SetBlueRatioText(blueRatioText);

            var greenRatio = ApplicationContextProxy.UserProfile.GetColorMasteryValueTierRatio(MTGPQ.Data.ManaColor.Green);
            var greenTierImage = ApplicationContextProxy.UserProfile.GetColorMasteryTierIndex(MTGPQ.Data.ManaColor.Green);
            var greenRatioText = ApplicationContextProxy.UserProfile.GetColorMasteryValueTierRatioText(MTGPQ.Data.ManaColor.Green);
            _colorMasteryView.SetGreenRatio(greenRatio);
            _colorMasteryView.SetGreenTierImage(greenTierImage);
            _colorMasteryView.SetGreenRatioText(greenRatioText);

            var blackRatio = ApplicationContextProxy.UserProfile.GetColorMasteryValueTierRatio(MTGPQ.Data.ManaColor.Black);
            var blackTierImage = ApplicationContextProxy.UserProfile.GetColorMasteryTierIndex(MTGPQ.Data.ManaColor.Black);
            var blackRatioText = ApplicationContextProxy.UserProfile.GetColorMasteryValueTierRatioText(MTGPQ.Data.ManaColor.Black);
            _colorMasteryView.SetBlackRatio(blackRatio);
            _colorMasteryView.SetBlackTierImage(blackTierImage);
            _colorMasteryView.SetBlackRatioText(blackRatioText);

            var whiteRatio = ApplicationContextProxy.UserProfile.GetColorMasteryValueTierRatio(MTGPQ.Data.ManaColor.White);
            var whiteTierImage = ApplicationContextProxy.UserProfile.GetColorMasteryTierIndex(MTGPQ.Data.ManaColor.White);
            var whiteRatioText = ApplicationContextProxy.UserProfile.GetColorMasteryValueTierRatioText(MTGPQ.Data.ManaColor.White);
            _colorMasteryView.SetWhiteRatio(whiteRatio);
            _colorMasteryView.SetWhiteTierImage(whiteTierImage);
            _colorMasteryView.SetWhiteRatioText(whiteRatioText);
        }

        /// <summary>
        /// Opens one Helpshift ticket, chosen by the color mastery constant in Constants, through
        /// the HelpshiftkManager singleton instance.
        /// </summary>
        public void CallHelpshiftMasteryIssue()
        {
            HelpshiftkManager.Instance.OpenSingleTicket(Constants.kHelpshiftColorMasteryTicket);
        }
    }
}
