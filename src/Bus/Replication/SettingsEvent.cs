/*
 * Two replication event records, Created and Updated, each carry an event identifier, a programme
 * date range and a scheduler hour window, and both implement ISettings.
 */
using dalrimex.Programme.Core.Domain.Settings;

namespace dalrimex.Programme.Core.Bus.Replication;

public static class SettingsEvent
{
    /// <summary>
    /// Record equality compares every property, EventId included, so two events with identical
    /// settings but different ids are unequal.
    /// </summary>
    public record Created : ISettings
    {
        public Guid EventId { get; set; }

        public DateTime ProgrammeStartDate { get; set; }

        public DateTime ProgrammeEndDate { get; set; }

        public TimeOnly SchedulerStartHour { get; set; }

        public TimeOnly SchedulerEndHour { get; set; }
    }

    /// <summary>
    /// The members are declared separately from Created, so a property added to one record must
    /// also be added here.
    /// </summary>
    public record Updated : ISettings
    {
        public Guid EventId { get; set; }

        public DateTime ProgrammeStartDate { get; set; }

        public DateTime ProgrammeEndDate { get; set; }

        public TimeOnly SchedulerStartHour { get; set; }

        public TimeOnly SchedulerEndHour { get; set; }
    }
}
