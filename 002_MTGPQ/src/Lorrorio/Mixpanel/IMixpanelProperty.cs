/*
 * Contract for a property that exposes both a string value and the raw object value.
 */
namespace Lorrorio.Mixpanel
{
    public interface IMixpanelProperty
    {
        string GetPropertyValue();
        object GetRawValue();
    }
}
