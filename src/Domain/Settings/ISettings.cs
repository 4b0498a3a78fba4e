using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Settings;

/// <summary>
/// Represents general settings and configuration for an event.
/// </summary>
public interface ISettings : IAuditable
{
    /// <summary>
    /// Gets or sets the event identifier these settings belong to.
    /// </summary>
    Guid EventId { get; set; }

    /// <summary>
    /// Gets or sets the programme start date.
    /// </summary>
    DateTime ProgrammeStartDate { get; set; }

    /// <summary>
    /// Gets or sets the programme end date.
    /// </summary>
    DateTime ProgrammeEndDate { get; set; }

    /// <summary>
    /// Gets or sets the start hour for the scheduler.
    /// </summary>
    TimeOnly SchedulerStartHour { get; set; }

    /// <summary>
    /// Gets or sets the end hour for the scheduler.
    /// </summary>
    TimeOnly SchedulerEndHour { get; set; }

    /// <summary>
    /// Gets or sets whether the conflict of interest question should be displayed.
    /// </summary>
    bool ShouldDisplayConflictOfInterestQuestion { get; set; }

    /// <summary>
    /// Gets or sets whether the conflict of interest details question should be displayed.
    /// </summary>
    bool ShouldDisplayConflictOfInterestDetailsQuestion { get; set; }
}
