using dalrimex.Core.Interfaces.Entity;
using dalrimex.Programme.Core.Domain.Activities;
using dalrimex.Programme.Core.Domain.Sessions;

namespace dalrimex.Programme.Core.Domain.SessionTemplates;

/// <summary>
/// Represents a session template.
/// A session template serves as a base for sessions and propagates its information to all associated sessions.
/// </summary>
public interface ISessionTemplate: IAuditable
{
    /// <summary>
    /// Gets or sets the session template identifier.
    /// </summary>
    Guid Id { get; set; }

    /// <summary>
    /// Gets or sets the event identifier that owns this session template.
    /// </summary>
    Guid EventId { get; set; }

    /// <summary>
    /// Gets or sets the primary tag identifier.
    /// </summary>
    /// <remarks>
    /// May be null if no tag has been set.
    /// </remarks>
    Guid? PrimaryTagId { get; set; }

    /// <summary>
    /// Gets or sets the number of presentations expected for sessions derived from this template.
    /// </summary>
    uint? PresentationCount { get; set; }

    /// <summary>
    /// Gets or sets the presentation duration for sessions derived from this template.
    /// </summary>
    /// <remarks>
    /// Presentation properties in sessions derived from this template will have this value as a default.
    /// </remarks>
    TimeSpan? PresentationDuration { get; set; }

    /// <summary>
    /// Gets or sets the validation status of sessions derived from this template.
    /// </summary>
    SessionStatus Status { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether sessions derived from this template are published.
    /// </summary>
    bool IsPublished { get; set; }

    /// <summary>
    /// Gets or sets the publication date of sessions derived from this template.
    /// </summary>
    DateTime? PublicationDate { get; set; }

    /// <summary>
    /// Gets or sets the chair invitation status derived from this template.
    /// </summary>
    ActivityInvitationStatus ChairInvitationStatus { get; set; }

    /// <summary>
    /// Gets or sets the speaker invitation status derived from this template.
    /// </summary>
    ActivityInvitationStatus SpeakerInvitationStatus { get; set; }

    /// <summary>
    /// Gets or sets the virtual start hour for sessions derived from this template.
    /// </summary>
    TimeOnly? StartHour { get; set; }

    /// <summary>
    /// Gets or sets the virtual end hour for sessions derived from this template.
    /// </summary>
    TimeOnly? EndHour { get; set; }

    /// <summary>
    /// Gets or sets the duration of sessions derived from this template.
    /// </summary>
    TimeSpan? Duration { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether sessions derived from this template are private.
    /// </summary>
    bool IsPrivate { get; set; }

    /// <summary>
    /// Gets or sets the expected number of chairs for sessions derived from this template.
    /// </summary>
    /// <remarks>
    /// Targeted chairs properties in sessions derived from this template will have this value as a default.
    /// </remarks>
    uint? ChairsCount { get; set; }
}
