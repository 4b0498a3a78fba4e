/*
 * Replication message for clash settings. One Updated record holds the faculty and room clash
 * detection intervals as TimeOnly values, the speaker-busy flag and the audit fields.
 */
using dalrimex.Core.Interfaces.Entity;
using dalrimex.Programme.Core.Domain.Settings;

namespace dalrimex.Programme.Core.Bus.Replication.Settings;

public static class ClashSettingsEvent
{
    public sealed record Updated : IClashSettings, IAuditable
    {
        public Guid EventId { get; set; }
        public TimeOnly FacultyClashDetectionInterval { get; set; }
        public TimeOnly RoomClashDetectionInterval { get; set; }
        public bool IsSpeakerBusySessionTimeSlot { get; set; }
        /// <summary>
        /// Defaults to empty, so a record built without this value holds an empty string rather
        /// than null.
        /// </summary>
        public string CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
        public string LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }
    }
}
