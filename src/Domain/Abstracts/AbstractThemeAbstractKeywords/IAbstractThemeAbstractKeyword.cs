using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Abstracts.AbstractThemeAbstractKeywords;


/// <summary>
/// Represents the abstract theme-keyword junction table linking abstract themes to keywords.
/// </summary>
/// <remarks>
/// This entity establishes a many-to-many relationship between abstract themes and keywords.
/// </remarks>
public interface IAbstractThemeAbstractKeyword: IAuditable
{
    /// <summary>
    /// Gets or sets the abstract theme identifier in this relationship.
    /// </summary>
    Guid ThemeId { get; set; }
    
    /// <summary>
    /// Gets or sets the keyword identifier in this relationship.
    /// </summary>
    Guid KeywordId { get; set; }
}
