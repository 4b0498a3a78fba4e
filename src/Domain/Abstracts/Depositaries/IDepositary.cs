using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Abstracts.Depositaries;

/// <summary>
/// Represents a depositary for abstracts.
/// A depositary is an alternative abstract author with minimal information.
/// </summary>
/// <remarks>
/// <para>
/// The depositary feature enables the submission of abstracts without requiring
/// complete information about all co-authors. A depositary is a real person who
/// serves as an alternative abstract author.
/// </para>
/// <para>
/// Only first name and last name are obligatory fields for a depositary.
/// </para>
/// </remarks>
public interface IDepositary : IExternalReference, IAuditable
{
    /// <summary>
    /// Gets or sets the depositary identifier.
    /// </summary>
    Guid Id { get; set; }
    
    /// <summary>
    /// Gets or sets the event identifier this depositary belongs to.
    /// </summary>
    Guid EventId { get; set; }
    
    /// <summary>
    /// Gets or sets the depositary first name.
    /// </summary>
    string Firstname { get; set; }
    
    /// <summary>
    /// Gets or sets the depositary last name.
    /// </summary>
    string Lastname { get; set; }
    
    /// <summary>
    /// Gets or sets the depositary email address.
    /// </summary>
    string? Email { get; set; }
}
