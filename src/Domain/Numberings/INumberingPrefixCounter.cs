namespace dalrimex.Programme.Core.Domain.Numberings;

/// <summary>
/// Represents a prefix counter for managing abstract numbering.
/// </summary>
public interface INumberingPrefixCounter
{
    /// <summary>
    /// Gets or sets the unique identifier of this prefix counter.
    /// </summary>
    Guid Id { get; set; }

    /// <summary>
    /// Gets or sets the event identifier.
    /// </summary>
    Guid EventId { get; set; }

    /// <summary>
    /// Gets or sets the scope where this counter applies.
    /// </summary>
    NumberingScope Scope { get; set; }

    /// <summary>
    /// Gets or sets the prefix for this counter.
    /// </summary>
    string Prefix { get; set; }

    /// <summary>
    /// Gets or sets the current counter value.
    /// </summary>
    uint Counter { get; set; }
}
