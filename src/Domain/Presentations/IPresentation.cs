using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Presentations;

/// <summary>
/// Represents a presentation within at a scientific session.
/// A presentation contains details about its schedule, content, and content management.
/// May remain in draft state with fully automated scheduling based on abstract properties.
/// </summary>
public interface IPresentation : IKey, IExternalReference, IAuditable
{
    /// <summary>
    /// Gets or sets the presentation identifier.
    /// </summary>
    Guid Id { get; set; }

    /// <summary>
    /// Gets or sets the event identifier that owns this presentation.
    /// </summary>
    Guid EventId { get; set; }

    /// <summary>
    /// Gets or sets the session identifier this presentation belongs to.
    /// </summary>
    Guid SessionId { get; set; }

    /// <summary>
    /// Gets or sets the abstract identifier this presentation is based on.
    /// </summary>
    /// <remarks>
    /// This identifier establishes the relationship between the programme presentation and its source abstract.
    /// A presentation may exist without a linked abstract, or multiple abstracts may be linked to one presentation.
    /// </remarks>
    Guid? AbstractId { get; set; }

    /// <summary>
    /// Gets or sets the presentation code.
    /// </summary>
    string? Code { get; set; }

    /// <summary>
    /// Gets or sets the presentation start date and time.
    /// </summary>
    DateTime? StartDate { get; set; }

    /// <summary>
    /// Gets or sets the presentation end date and time.
    /// </summary>
    /// <remarks>
    /// The end date is automatically calculated from the start date and duration.
    /// </remarks>
    DateTime? EndDate { get; set; }

    /// <summary>
    /// Gets or sets the presentation order within the session.
    /// </summary>
    int? Order { get; set; }

    /// <summary>
    /// Gets or sets the presentation title.
    /// </summary>
    /// <remarks>
    /// By default, the presentation title corresponds to the title of the abstract used for its creation.
    /// This presentation property accommodates any potential title modifications.
    /// If a title modification is authorized by the programm managers, it is also updated in the abstract properties.
    /// </remarks>
    string Title { get; set; }

    /// <summary>
    /// Gets or sets the presentation description.
    /// </summary>
    /// <remarks>
    /// By default, the presentation description corresponds to the description of the abstract used for its creation.
    /// This presentation property accommodates any potential description modifications.
    /// If a description modification is authorized by the programm managers, it is also updated in the abstract properties.
    /// </remarks>
    string? Description { get; set; }

    /// <summary>
    /// Gets or sets the expected presentation duration.
    /// </summary>
    /// <remarks>
    /// The duration determines the time slot allocated to this presentation within the session.
    /// </remarks>
    TimeSpan? Duration { get; set; }

    /// <summary>
    /// Gets or sets an internal comment about the presentation.
    /// Available as macroinstruction {InternalComment} in concern email notifications.
    /// </summary>
    string? InternalComment { get; set; }
}
