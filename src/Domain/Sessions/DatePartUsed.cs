namespace dalrimex.Programme.Core.Domain.Sessions;

/// <summary>
/// Enumerates the available date part used.
/// </summary>
public enum DatePartUsed: int
{
    /// <summary>
    /// Use virtual hours.
    /// </summary>
    Hour = 1,
    
    /// <summary>
    /// Use real dates.
    /// </summary>
    Date = 2
}
