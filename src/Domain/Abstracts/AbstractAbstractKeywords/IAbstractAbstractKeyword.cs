using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Abstracts.AbstractAbstractKeywords;

/// <summary>
/// Represents the abstract-keyword junction table linking abstracts to keywords.
/// </summary>
/// <remarks>
/// This entity establishes a many-to-many relationship between abstracts and keywords,
/// allowing each abstract to be associated with multiple keywords for classification and search purposes.
/// </remarks>
public interface IAbstractAbstractKeyword: IAuditable
{
    /// <summary>
    /// Gets or sets the abstract identifier in this relationship.
    /// </summary>
    Guid AbstractId { get; set; }
    
    /// <summary>
    /// Gets or sets the keyword identifier in this relationship.
    /// </summary>
    Guid KeywordId { get; set; }
}
