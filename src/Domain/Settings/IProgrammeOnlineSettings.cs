using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Settings;

/// <summary>
/// Represents settings for the test intermediary entity.
/// </summary>
public interface IProgrammeOnlineSettings : IAuditable
{
    /// <summary>
    /// Gets or sets the event identifier these settings belong to.
    /// </summary>
    Guid EventId { get; set; }

    /// <summary>
    /// Gets or sets the first field.
    /// </summary>
    string? Field1 { get; set; }

    /// <summary>
    /// Gets or sets the second field.
    /// </summary>
    string? Field2 { get; set; }
}
