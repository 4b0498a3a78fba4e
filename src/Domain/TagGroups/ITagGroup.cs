using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.TagGroups;

/// <summary>
/// Represents a tag group.
/// </summary>
public interface ITagGroup: IAuditable
{
    /// <summary>
    /// Gets or sets the tag group identifier.
    /// </summary>
    Guid Id { get; set; }
    
    /// <summary>
    /// Gets or sets the event identifier this tag group belongs to.
    /// </summary>
    Guid EventId { get; set; }
    
    /// <summary>
    /// Gets or sets the tag type identifier this tag group belongs to.
    /// </summary>
    Guid TagTypeId { get; set; }
    
    /// <summary>
    /// Gets or sets the tag group display label.
    /// </summary>
    string Label { get; set; }

    /// <summary>
    /// Gets or sets the display order for this group.
    /// </summary>
    int? Order { get; set; }
}
