// Plain stand-in of a view: a menu's secondary panel (its prefab is not written), shown and hidden as the menu's views are.
using MTGPQ.View;

public class MenuViewSecondary : MenuViewBase
{
}
