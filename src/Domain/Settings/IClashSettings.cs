using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Settings;

/// <summary>
/// Represents clash detection settings and configuration for an event.
/// These settings control how clashes are detected and validated during planning.
/// </summary>
public interface IClashSettings : IAuditable
{
    /// <summary>
    /// Gets or sets the event identifier these settings belong to.
    /// </summary>
    Guid EventId { get; set; }

    /// <summary>
    /// Gets or sets the minimum interval between event room changes for faculty.
    /// For instance, if set to 30 minutes, programm can not be set if the
    /// speaker will change room in the 30 minutes before or after his presentation.
    /// </summary>
    TimeOnly FacultyClashDetectionInterval { get; set; }

    /// <summary>
    /// Gets or sets the minimum interval between event sessions in the same room.
    /// For instance, if set to 30 minutes, programm can not be set if the
    /// room hosts another event in the 30 minutes before or after the current
    /// event.
    /// </summary>
    TimeOnly RoomClashDetectionInterval { get; set; }

    /// <summary>
    /// Gets or sets whether the speaker is also considered busy during sessions to which
    /// his own presentations hasn't been assigned.
    /// </summary>
    /// <remarks>
    /// If set to <c>true</c>, a speaker scheduled elsewhere will trigger a <see cref="dalrimex.Programme.Core.Domain.Clashes.ClashType.FacultyOverlappingSchedules"/>
    /// even when two sessions are scheduled at the same time, except if the speaker is assigned to a presentation
    /// in one of those sessions.
    /// </remarks>
    bool IsSpeakerBusySessionTimeSlot { get; set; }
}
