using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Sessions;

/// <summary>
/// Represents the validation status of a session.
/// </summary>
public enum SessionStatus
{
    /// <summary>
    /// The session is in draft state.
    /// </summary>
    Draft = 0,

    /// <summary>
    /// The session has been validated.
    /// </summary>
    Validated = 1,

    /// <summary>
    /// The session has been cancelled.
    /// </summary>
    Cancelled = 2
}

/// <summary>
/// Represents a scientific programme session.
/// A session contains details about its scheduling, attendance targets, and organization.
/// May remain in draft state with partially defined targets.
/// </summary>
public interface ISession : IKey, IExternalReference, IAuditable
{
    /// <summary>
    /// Gets or sets the session identifier.
    /// </summary>
    Guid Id { get; set; }

    /// <summary>
    /// Gets or sets the event identifier that owns this session.
    /// </summary>
    Guid EventId { get; set; }

    /// <summary>
    /// Gets or sets the session template identifier.
    /// </summary>
    Guid? SessionTemplateId { get; set; }

    /// <summary>
    /// Gets or sets the room identifier.
    /// </summary>
    Guid? RoomId { get; set; }

    /// <summary>
    /// Gets or sets the session code.
    /// </summary>
    string? Code { get; set; }

    /// <summary>
    /// Gets or sets the session start date and time.
    /// </summary>
    DateTime? StartDate { get; set; }

    /// <summary>
    /// Gets or sets the session end date and time.
    /// </summary>
    DateTime? EndDate { get; set; }

    /// <summary>
    /// Gets or sets the session status.
    /// </summary>
    SessionStatus Status { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the session is published.
    /// Unpublished sessions only appear to their chairs and presenters.
    /// </summary>
    bool IsPublished { get; set; }

    /// <summary>
    /// Gets or sets the date and time when the session was published.
    /// The value might be inaccurate for sessions published long ago, eg: done by a migration.
    /// </summary>
    DateTime? PublicationDate { get; set; }

    /// <summary>
    /// Gets or sets the session title.
    /// </summary>
    string? Title { get; set; }

    /// <summary>
    /// Gets or sets the order of appearance in the programme or in papers.
    /// </summary>
    int? Order { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the session is private.
    /// Private sessions are intended for internal scientific organization work.
    /// </summary>
    bool IsPrivate { get; set; }

    /// <summary>
    /// Gets or sets the session description.
    /// </summary>
    string? Description { get; set; }

    /// <summary>
    /// Gets or sets the organizing entity.
    /// </summary>
    /// <remarks>
    /// For instance, if the session is organized by a ministry or an association.
    /// </remarks>
    string? OrganizedBy { get; set; }

    /// <summary>
    /// Gets or sets the expected audience size.
    /// Used to anticipate room capacity and layout needs.
    /// </summary>
    int? ExpectedAudience { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this session is an abstract session.
    /// Abstract sessions contain scientific presentations generated from an abstract collection.
    /// </summary>
    bool? IsAbstract { get; set; }

    /// <summary>
    /// Gets or sets the date part method used to define session dates.
    /// </summary>
    DatePartUsed? DatePartUsed { get; set; }

    /// <summary>
    /// Gets or sets the duration of the session.
    /// </summary>
    TimeSpan? Duration { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether session template properties should be applied to this session.
    /// </summary>
    bool ShouldApplySessionTemplate { get; set; }

    /// <summary>
    /// Gets or sets an internal comment about the session.
    /// Available as macroinstruction {InternalComment} in concern email notifications.
    /// </summary>
    string? InternalComment { get; set; }
}
