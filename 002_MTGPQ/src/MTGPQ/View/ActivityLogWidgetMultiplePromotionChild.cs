// Plain stand-in of a promotion's entry in the special offers' popup (no prefab/art/scene): it keeps the offer it was given (SetData) and is shown as any activity log widget.
namespace MTGPQ.View
{
	public class ActivityLogWidgetMultiplePromotionChild : ActivityLogWidgetViewBase
	{
	}
}
