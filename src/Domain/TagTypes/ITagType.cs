using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.TagTypes;

/// <summary>
/// Represents a tag type.
/// </summary>
public interface ITagType: IExternalReference, IAuditable
{
    /// <summary>
    /// Gets or sets the tag identifier.
    /// </summary>
    Guid Id { get; set; }
    
    /// <summary>
    /// Gets or sets the event identifier this tag type belongs to.
    /// </summary>
    Guid EventId { get; set; }
    
    /// <summary>
    /// Gets or sets the tag type display label.
    /// </summary>
    string Label { get; set; }
    
    /// <summary>
    /// Gets or sets the programme entity this tag type belongs to.
    /// </summary>
    ProgrammeEntity ProgrammeEntity { get; set; }
    
    /// <summary>
    /// Gets or sets the display order for this tag type.
    /// </summary>
    int Order { get; set; }

    /// <summary>
    /// Gets or sets the minimum number of tags that can be associated with a programme entity of this type.
    /// </summary>
    int? Min { get; set; }

    /// <summary>
    /// Gets or sets the maximum number of tags that can be associated with a programme entity of this type.
    /// </summary>
    int? Max { get; set; }

    /// <summary>
    /// Gets or sets the current external session display mode.
    /// </summary>
    ExternalSessionDisplayMode ExternalSessionDisplayMode { get; set; }
}
