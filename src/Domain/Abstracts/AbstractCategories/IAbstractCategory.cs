using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Abstracts.AbstractCategories;

/// <summary>
/// Represents an abstract category.
/// Categories are used to classify abstracts into groups.
/// </summary>
/// <remarks>
/// <para>
/// Available categories are defined during the preparation phase by programme managers.
/// The category classification is visible and available to abstract authors.
/// </para>
/// </remarks>
public interface IAbstractCategory: IExternalReference, IAuditable
{
    /// <summary>
    /// Gets or sets the abstract category identifier.
    /// </summary>
    Guid Id { get; set; }
    
    /// <summary>
    /// Gets or sets the event identifier this abstract category belongs to.
    /// </summary>
    Guid EventId { get; set; }

    /// <summary>
    /// Gets or sets the category name.
    /// </summary>
    string Name { get; set; }
}
