namespace dalrimex.Programme.Core.Bus.Saga;

/// <summary>
/// Represents a command that supports date-based filtering for incremental data synchronization.
/// Provides an optional parameter to retrieve only data modified since a specific timestamp.
/// </summary>
public interface ISinceFilteredCommand
{
    /// <summary>
    /// Gets or sets an optional date filter to retrieve only records modified after this timestamp.
    /// When null, all records are retrieved without date filtering.
    /// </summary>
    DateTime? Since { get; init; }
}
