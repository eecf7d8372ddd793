using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine.Events;

namespace MTGPQ.Events
{
    public class SelectSeriesEvent : UnityEvent<SeriesType> { }
    public class SelectPlaneEvent : UnityEvent<Plane> { }
    public class ExitPlaneEvent : UnityEvent { }
    public class SelectEncounterEvent : UnityEvent<Encounter> { }
    public class ExitEncounterEvent : UnityEvent { }
    public class SelectStoryNodeEvent : UnityEvent { }
}
