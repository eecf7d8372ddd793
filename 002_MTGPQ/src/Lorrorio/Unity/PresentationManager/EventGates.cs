namespace Lorrorio.Unity.PresentationManager
{
    // Opens a gate for each event of the dispatcher; remembers the first one opened since the last reset.
    public class EventGates
    {
        private int _firstGateId = -1;

        public EventGates(EventDispatcher dispatcher)
        {
            foreach (int eventId in dispatcher.EventIds)
            {
                int gateId = eventId;
                dispatcher.AddListener(gateId, () => OpenGate(gateId));
            }
        }

        private void OpenGate(int gateId)
        {
            if (_firstGateId == -1)
            {
                _firstGateId = gateId;
            }
        }

        public int FirstGateId()
        {
            return _firstGateId;
        }

        public void ResetGates()
        {
            _firstGateId = -1;
        }

        public int GetFirstGateIdAndReset()
        {
            int gateId = _firstGateId;
            ResetGates();
            return gateId;
        }
    }
}
