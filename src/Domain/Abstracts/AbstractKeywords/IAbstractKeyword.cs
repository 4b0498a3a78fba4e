using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Abstracts.AbstractKeywords;

/// <summary>
/// Represents an abstract keyword.
/// Keywords provide additional classification for abstracts.
/// </summary>
/// <remarks>
/// <para>
/// Available keywords are defined during the preparation phase by programme managers.
/// The keyword classification is visible and available to abstract authors.
/// </para>
/// </remarks>
public interface IAbstractKeyword: IExternalReference, IAuditable
{
    /// <summary>
    /// Gets or sets the abstract keyword identifier.
    /// </summary>
    Guid Id { get; set; }
    
    /// <summary>
    /// Gets or sets the event identifier this abstract keyword belongs to.
    /// </summary>
    Guid EventId { get; set; }

    /// <summary>
    /// Gets or sets the keyword name.
    /// </summary>
    string Name { get; set; }
}
