using System.Collections.Generic;

namespace dalrimex.Programme.Core.Domain.Activities;

public static class Utilities
{
    /// <summary>
    /// Invitations with either status count as refused; the invitee won't take part.
    /// </summary>
    public static readonly List<ActivityInvitationStatus> RefusedActivityInvitationStatuses =
    [
        ActivityInvitationStatus.Declined,
        ActivityInvitationStatus.Replaced
    ];
}
