using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Activities;

/// <summary>
/// Represents an activity whose participation can be requested through an invitation process.
/// Invitable activities support invitation workflow and conflict of interest declarations.
/// </summary>
public interface IInvitableActivity : IActivity, IKey, IExternalReference, IAuditable
{
    /// <summary>
    /// Gets or sets the current invitation status of the activity.
    /// </summary>
    ActivityInvitationStatus InvitationStatus { get; set; }

    /// <summary>
    /// Gets or sets the identifier of the participant designated as a substitute if this participant cannot attend.
    /// </summary>
    Guid? ReplacementId { get; set; }

    /// <summary>
    /// Gets or sets the participant's answer regarding potential conflicts of interest.
    /// True if the participant declared a conflict of interest, false otherwise.
    /// </summary>
    bool? ConflictOfInterestAnswer { get; set; }

    /// <summary>
    /// Gets or sets the details provided by the participant when declaring a conflict of interest.
    /// </summary>
    string? ConflictOfInterestDetail { get; set; }
}
