using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Tags;

/// <summary>
/// Represents a tag.
/// </summary>
public interface ITag: IExternalReference, IAuditable
{
    /// <summary>
    /// Gets or sets the tag identifier.
    /// </summary>
    Guid Id { get; set; }
    
    /// <summary>
    /// Gets or sets the event identifier this tag  belongs to.
    /// </summary>
    Guid EventId { get; set; }
    
    /// <summary>
    /// Gets or sets the tag type identifier this tag  belongs to.
    /// </summary>
    Guid TagTypeId { get; set; }
    
    /// <summary>
    /// Gets or sets the tag group identifier this tag  belongs to.
    /// </summary>
    Guid? TagGroupId { get; set; }
    
    /// <summary>
    /// Gets or sets the tag display label.
    /// </summary>
    string Label { get; set; }
    
    /// <summary>
    /// Gets or sets the display order for this type.
    /// </summary>
    int? Order { get; set; }
    
    /// <summary>
    /// Gets or sets the background color to use for sessions with this tag.
    /// </summary>
    string BackgroundColor { get; set; } 
    
    /// <summary>
    /// Gets or sets the font color used for sessions with this tag.
    /// </summary>
    string FontColor { get; set; }
    
    /// <summary>
    /// Gets or sets the border color used for sessions with this tag.
    /// </summary>
    string BorderColor { get; set; }

    /// <summary>
    /// Gets or sets whether this tag enables conflict of interest question hiding.
    /// </summary>
    bool IsConflictOfInterestHidden { get; set; }
}
