using dalrimex.Core.Interfaces.Entity;
using dalrimex.Programme.Core.Domain.Activities;

namespace dalrimex.Programme.Core.Domain.Speakers;

/// <summary>
/// Represents a speaker assigned to actively participate in the scientific programme by giving a presentation.
/// A speaker's assignments and invitation status can be tracked and managed throughout the scientific programme preparation.
/// </summary>
public interface ISpeaker : IInvitableActivity
{
    /// <summary>
    /// Gets or sets the identifier of the presentation to which this speaker is assigned.
    /// </summary>
    Guid PresentationId { get; set; }
}
