using System.Collections.Generic;

namespace Lorrorio.Mixpanel
{
    /// <summary>
    /// An analytics event: its name and its properties by name
    /// </summary>
    public class MixpanelEvent
    {
        private readonly Dictionary<string, IMixpanelProperty> _properties = new Dictionary<string, IMixpanelProperty>();

        public string Name { get; set; }

        public Dictionary<string, IMixpanelProperty> PropertiesRaw
        {
            get { return _properties; }
        }
    }
}
