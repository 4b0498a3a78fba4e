using dalrimex.Programme.Core.Domain.Activities;

namespace dalrimex.Programme.Core.Domain.Chairs;

/// <summary>
/// Represents a chair assigned to lead a session of the scientific programme.
/// A chair's assignments and invitation status can be tracked and managed throughout the scientific programme preparation.
/// </summary>
public interface IChair : IInvitableActivity
{
}
