// A view of the main menu's scene (the anchor menu's view is one)
public interface IMainMenuView
{
}
