/*
 * Lists exits from the color mastery popup; zero means ClosePopup.
 */
namespace MTGPQ.Events
{
  public enum ColorMasteryInfoPopupEvent
  {
    ClosePopup,
    PlayerProfile,
    SOITutorial
  }
}
