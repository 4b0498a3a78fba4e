/*
 * Replication events for programme settings. Created and Updated are separate sealed records with
 * identical members, so the record type alone tells a consumer whether the settings were created
 * or changed. Both expose the members of ISettings and IAuditable.
 */
using dalrimex.Core.Interfaces.Entity;
using dalrimex.Programme.Core.Domain.Settings;

namespace dalrimex.Programme.Core.Bus.Replication.Settings;

public static class SettingsEvent
{
    public sealed record Created : ISettings, IAuditable
    {
        /// <summary>
        /// Event identifier, kept apart from the settings values themselves.
        /// </summary>
        public Guid EventId { get; set; }
        public DateTime ProgrammeStartDate { get; set; }
        public DateTime ProgrammeEndDate { get; set; }
        /// <summary>
        /// TimeOnly holds just a time of day, so the scheduler window carries no date part.
        /// </summary>
        public TimeOnly SchedulerStartHour { get; set; }
        public TimeOnly SchedulerEndHour { get; set; }
        public bool ShouldDisplayConflictOfInterestQuestion { get; set; }
        public bool ShouldDisplayConflictOfInterestDetailsQuestion { get; set; }
        /// <summary>
        /// Audit names start as empty strings rather than null until a producer sets them.
        /// </summary>
        public string CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
        public string LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }
    }

    /// <summary>
    /// Mirrors Created member for member, so any field added to one needs adding to the other.
    /// </summary>
    public sealed record Updated : ISettings, IAuditable
    {
        public Guid EventId { get; set; }
        public DateTime ProgrammeStartDate { get; set; }
        public DateTime ProgrammeEndDate { get; set; }
        public TimeOnly SchedulerStartHour { get; set; }
        public TimeOnly SchedulerEndHour { get; set; }
        public bool ShouldDisplayConflictOfInterestQuestion { get; set; }
        public bool ShouldDisplayConflictOfInterestDetailsQuestion { get; set; }
        public string CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
        public string LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }
    }
}
