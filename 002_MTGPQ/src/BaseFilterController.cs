using System.Collections.Generic;
using MTGPQ.Data;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The base of the filter controllers: the filter view whose toggles they read
public class BaseFilterController<TView> : MonoBehaviour where TView : MonoBehaviour
{
	[SerializeField]
	private TView _view;

	public TView View { get { return _view; } set { _view = value; } }

	// The filter panel's state (changed since opened, opening or closing, open), the event raised once the filters are chosen,
	// the panel's children and layout, and the sets no card of the game data is in (their toggles are hidden)
	public readonly UnityEvent OnFilterChanged = new UnityEvent();

	protected bool IsChanged { get; set; }
	protected bool IsTweening { get; set; }
	protected bool IsOpened { get; set; }
	protected List<RectTransform> ChildrenTransforms { get; set; }
	protected LayoutElement LayoutElement { get; set; }
	protected readonly List<SeriesType> InactiveSeries = new List<SeriesType>();

	// The colours of the mana toggles on
	protected static ManaData GetColors(Toggle white, Toggle blue, Toggle black, Toggle red, Toggle green, Toggle colorless)
	{
		return new ManaData
		{
			White = white.isOn ? 1 : 0,
			Blue = blue.isOn ? 1 : 0,
			Black = black.isOn ? 1 : 0,
			Red = red.isOn ? 1 : 0,
			Green = green.isOn ? 1 : 0,
			Colorless = colorless.isOn ? 1 : 0,
		};
	}

	public virtual void Initialize(TView view)
	{
		View = view;
		InactiveSeries.Clear();
		var activeSeries = new HashSet<SeriesType>();
		foreach (var card in ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>().GetCards())
		{
			activeSeries.Add(card.GetComponent<CardData>().Series);
		}
		foreach (SeriesType series in System.Enum.GetValues(typeof(SeriesType)))
		{
			if (!activeSeries.Contains(series))
			{
				InactiveSeries.Add(series);
			}
		}
	}
}
