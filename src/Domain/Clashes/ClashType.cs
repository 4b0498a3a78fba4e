namespace dalrimex.Programme.Core.Domain.Clashes;

/// <summary>
/// Enumerates the different types of clashes that can occur in the scientific programme.
/// </summary>
public enum ClashType
{
    /// <summary>
    /// Two sessions are scheduled in the same room at the same time.
    /// This creates a conflict for participants who want to attend both sessions.
    /// </summary>
    SessionSameRoomSameTime = 1,

    /// <summary>
    /// A faculty member (speaker or chair) has two or more activities scheduled
    /// at the same time in different sessions.
    /// </summary>
    FacultyOverlappingSchedules = 201,

    /// <summary>
    /// A faculty member has activities in different rooms but with insufficient
    /// time to travel between them, even though room changes are allowed.
    /// </summary>
    FacultyAllowTimeChangeRooms = 202
}
