namespace dalrimex.Programme.Core.Domain.Activities;

/// <summary>
/// Enumerates the different programme roles that can be assigned to participants.
/// </summary>
public enum ProgrammeRole: int
{
    /// <summary>
    /// Participant who is being considered for the chair role but has not yet been invited.
    /// </summary>
    PotentialChair = 0,

    /// <summary>
    /// Participant who is responsible for chairing sessions.
    /// </summary>
    Chair = 1,

    /// <summary>
    /// Participant who is being considered for the speaker role but has not yet been invited.
    /// </summary>
    PotentialSpeaker = 2,

    /// <summary>
    /// Participant who will be giving presentations.
    /// </summary>
    Speaker = 3,

    /// <summary>
    /// Participant who is being considered for the faculty role but has not yet been invited.
    /// </summary>
    PotentialFaculty = 4,

    /// <summary>
    /// Participant who is part of the faculty (chairs, speakers, or both).
    /// </summary>
    Faculty = 5,

    /// <summary>
    /// Participant who is assigned to convocations activities.
    /// </summary>
    Convocation = 6
}
