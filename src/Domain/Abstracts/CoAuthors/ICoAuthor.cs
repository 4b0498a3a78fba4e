using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Abstracts.CoAuthors;

/// <summary>
/// Represents a co-author of an abstract.
/// Co-authors can have multiple roles within the abstract context.
/// </summary>
public interface ICoAuthor: IExternalReference, IAuditable
{
    /// <summary>
    /// Gets or sets the co-author identifier.
    /// </summary>
    Guid Id { get; set; }
    
    /// <summary>
    /// Gets or sets the event identifier this co-author belongs to.
    /// </summary>
    Guid EventId { get; set; }
    
    /// <summary>
    /// Gets or sets the abstract identifier this co-author is associated with.
    /// </summary>
    Guid AbstractId { get; set; }
    
    /// <summary>
    /// Gets or sets the co-author first name.
    /// </summary>
    string Firstname { get; set; }
    
    /// <summary>
    /// Gets or sets the co-author last name.
    /// </summary>
    string Lastname { get; set; }
    
    /// <summary>
    /// Gets or sets the co-author email address.
    /// </summary>
    string? Email { get; set; }

    /// <summary>
    /// Gets or sets the co-author affiliation.
    /// </summary>
    /// <remarks>
    /// The affiliation typically represents the institution, organization, or company
    /// where the co-author works.
    /// </remarks>
    string Affiliation { get; set; }

    /// <summary>
    /// Gets or sets the co-author city.
    /// </summary>
    /// <remarks>
    /// The city may be null if not provided.
    /// </remarks>
    string? City { get; set; }

    /// <summary>
    /// Gets or sets the co-author country.
    /// </summary>
    /// <remarks>
    /// The country may be null if not provided.
    /// </remarks>
    string? Country { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this co-author is the principal author.
    /// </summary>
    bool IsPrincipal { get; set; }
    
    /// <summary>
    /// Gets or sets a value indicating whether this co-author is the presenting author.
    /// </summary>
    bool IsPresenter { get; set; }
    
    /// <summary>
    /// Gets or sets a value indicating whether this co-author is the correspondent author.
    /// </summary>
    bool IsCorrespondent { get; set; }
    
    /// <summary>
    /// Gets or sets the display order of this co-author within the abstract.
    /// </summary>
    /// <remarks>
    /// The order determines the sequence in which co-authors are listed.
    /// </remarks>
    int? Order { get; set; }
}
