// Unity engine stand-in: the IMGUI event (Event.current), which a test may set; the engine sends no input events.
namespace UnityEngine
{
    public enum EventType
    {
        MouseDown = 0,
        MouseUp = 1,
        MouseDrag = 3,
        KeyDown = 4,
        ScrollWheel = 6,
        Repaint = 7,
        Layout = 8,
        Ignore = 11,
        Used = 12
    }

    public sealed class Event
    {
        public static Event current { get; set; } = new Event();

        public Event()
        {
            type = EventType.Ignore;
        }

        public EventType type { get; set; }
        public KeyCode keyCode { get; set; }
        public int button { get; set; }
        public bool control { get; set; }
        public Vector2 mousePosition { get; set; }
        public Vector2 delta { get; set; }

        public bool isMouse
        {
            get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseDrag; }
        }

        public void Use()
        {
            type = EventType.Used;
        }
    }
}
