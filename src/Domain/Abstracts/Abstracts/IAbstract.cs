using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Abstracts.Abstracts;

/// <summary>
/// Represents the status of an abstract.
/// </summary>
public enum AbstractStatus
{
    /// <summary>
    /// The abstract is in draft state and has not been submitted yet.
    /// </summary>
    Draft = 0,
    
    /// <summary>
    /// The abstract has been submitted and is under review.
    /// </summary>
    Submitted = 1,
    
    /// <summary>
    /// The abstract has been accepted.
    /// </summary>
    Accepted = 2,
    
    /// <summary>
    /// The abstract has been refused.
    /// </summary>
    Refused = 3,
    
    /// <summary>
    /// An update of the abstract has been requested by the programme managers.
    /// </summary>
    UpdateRequested = 4,
    
    /// <summary>
    /// The abstract has been deleted by the author or an administrator.
    /// </summary>
    Deleted = 5,
}

/// <summary>
/// Represents a scientific abstract submitted for presentation at an event.
/// An abstract contains the research content, authors, and supporting information.
/// </summary>
public interface IAbstract : IExternalReference, IAuditable
{
    /// <summary>
    /// Gets or sets the abstract identifier.
    /// </summary>
    Guid Id { get; set; }
    
    /// <summary>
    /// Gets or sets the event identifier this abstract belongs to.
    /// </summary>
    Guid EventId { get; set; }
    
    /// <summary>
    /// Gets or sets the abstract number.
    /// </summary>
    /// <remarks>
    /// The number is unique in the context of the event and is kept throughout the submission
    /// and peer review processes.
    /// </remarks>
    string Number { get; set; }

    /// <summary>
    /// Gets or sets the abstract title.
    /// </summary>
    string Title { get; set; }
    
    /// <summary>
    /// Gets or sets the current status of the abstract.
    /// </summary>
    AbstractStatus Status { get; set; }

    /// <summary>
    /// Gets or sets the category identifier.
    /// </summary>
    /// <remarks>
    /// The category identifier may be null if categories are optional in the event configuration.
    /// </remarks>
    Guid? CategoryId { get; set; }
    
    /// <summary>
    /// Gets or sets the type identifier.
    /// </summary>
    /// <remarks>
    /// The type identifier may be null if types are optional in the event configuration.
    /// </remarks>
    Guid? TypeId { get; set; }
    
    /// <summary>
    /// Gets or sets the theme identifier.
    /// </summary>
    /// <remarks>
    /// The theme identifier may be null if themes are optional in the event configuration.
    /// </remarks>
    Guid? ThemeId { get; set; }

    /// <summary>
    /// Gets or sets the redefinition type identifier.
    /// </summary>
    /// <remarks>
    /// This field indicates the final type after peer review, which may differ from the
    /// originally submitted type. The redefinition type may be null if the reclassification
    /// option is not enabled in the event configuration.
    /// </remarks>
    Guid? RedefinitionTypeId { get; set; }

    /// <summary>
    /// Gets or sets the new attributed number.
    /// </summary>
    /// <remarks>
    /// This field stores the new number assigned to the abstract after peer review.
    /// The value may be null if renumbering is not performed during the review process.
    /// </remarks>
    string? NewAttributedNumber { get; set; }
    
    /// <summary>
    /// Gets or sets the depositary identifier.
    /// </summary>
    /// <remarks>
    /// The depositary is an alternative abstract author with minimal information.
    /// The identifier may be null if depositaries are optional in the event configuration.
    /// </remarks>
    /// <seealso cref="dalrimex.Programme.Core.Domain.Abstracts.Depositaries.IDepositary"/>
    public Guid? DepositaryId { get; set; }
    
    /// <summary>
    /// Gets or sets the abstract URL.
    /// </summary>
    /// <remarks>
    /// The URL is the reference to the abstract web page.
    /// Available macroinstructions are: {EventName}, {Number}, {ExternalReference}, {Title}, and {Url}.
    /// </remarks>
    string? Url { get; set; }
    
    /// <summary>
    /// Gets or sets the embargo date for the abstract content.
    /// </summary>
    /// <remarks>
    /// Before the embargo date, the abstract content remains confidential and is not publicly available.
    /// After the embargo date, the abstract content may be made public.
    /// </remarks>
    DateTime? EmbargoDate { get; set; }
}
