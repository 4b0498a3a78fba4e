using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Abstracts.AbstractThemes;

/// <summary>
/// Represents an abstract theme.
/// Themes are used to classify abstracts into topical groups.
/// </summary>
/// <remarks>
/// <para>
/// Available themes are defined during the preparation phase by programme managers.
/// The theme classification is visible and available to abstract authors.
/// </para>
/// </remarks>
public interface IAbstractTheme: IExternalReference, IAuditable
{
    /// <summary>
    /// Gets or sets the abstract theme identifier.
    /// </summary>
    Guid Id { get; set; }
    
    /// <summary>
    /// Gets or sets the event identifier this abstract theme belongs to.
    /// </summary>
    Guid EventId { get; set; }

    /// <summary>
    /// Gets or sets the theme name.
    /// </summary>
    string Name { get; set; }
}
