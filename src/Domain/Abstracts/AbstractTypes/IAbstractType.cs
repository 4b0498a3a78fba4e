using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Abstracts.AbstractTypes;

/// <summary>
/// Represents an abstract type.
/// Types define the format or nature of the abstract submission.
/// </summary>
/// <remarks>
/// <para>
/// Available types are defined during the preparation phase by programme managers.
/// The type classification is visible and available to abstract authors.
/// </para>
/// </remarks>
public interface IAbstractType : IExternalReference, IAuditable
{
    /// <summary>
    /// Gets or sets the abstract type identifier.
    /// </summary>
    Guid Id { get; set; }
    
    /// <summary>
    /// Gets or sets the event identifier this abstract type belongs to.
    /// </summary>
    Guid EventId { get; set; }
    
    /// <summary>
    /// Gets or sets the type name.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Gets or sets the display order for this type.
    /// </summary>
    /// <remarks>
    /// The order determines how types are sorted in the user interface.
    /// </remarks>
    int? Order { get; set; }
}
