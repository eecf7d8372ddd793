/// <summary>
/// Holds a single process-wide error text, title, and retry and cancel flags in static properties.
/// </summary>
public sealed class GenericServiceRequestModel
{
    public static string Error { get; set; }

    public static bool AllowCancelOnError { get; set; }

    public static bool AllowRetry { get; set; }
    
    public static string Title { get; set; }
}
