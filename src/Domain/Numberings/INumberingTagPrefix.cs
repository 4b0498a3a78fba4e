using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Numberings;

/// <summary>
/// Represents a tag prefix configuration for session and presentation numbering.
/// </summary>
public interface INumberingTagPrefix: IAuditable
{
    /// <summary>
    /// Gets or sets the tag identifier.
    /// </summary>
    Guid TagId { get; set; }

    /// <summary>
    /// Gets or sets the event identifier.
    /// </summary>
    Guid EventId { get; set; }

    /// <summary>
    /// Gets or sets the session prefix for this tag.
    /// </summary>
    string SessionPrefix { get; set; }

    /// <summary>
    /// Gets or sets the presentation prefix for this tag.
    /// </summary>
    string PresentationPrefix { get; set; }
}
