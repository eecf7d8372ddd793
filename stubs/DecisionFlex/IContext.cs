// TenPN DecisionFlex replacement: what a consideration reads a situation from, named values.
namespace TenPN.DecisionFlex
{
    public interface IContext
    {
        T GetContext<T>(string key);
        bool HasContext<T>(string key);
    }
}
