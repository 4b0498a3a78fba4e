namespace dalrimex.Programme.Core.Domain.Activities;

/// <summary>
/// Represents the person proposed to replace the participant of an invitable activity.
/// </summary>
public interface IInvitationReplacement
{
    /// <summary>
    /// Gets or sets the identifier of the activity whose participant is replaced.
    /// </summary>
    Guid ActivityId { get; set; }

    /// <summary>
    /// Gets or sets the email address of the replacement.
    /// </summary>
    string Email { get; set; }

    /// <summary>
    /// Gets or sets the first name of the replacement.
    /// </summary>
    string Firstname { get; set; }

    /// <summary>
    /// Gets or sets the last name of the replacement.
    /// </summary>
    string Lastname { get; set; }

    /// <summary>
    /// Gets or sets a comment about the replacement.
    /// </summary>
    string? Comment { get; set; }
}
