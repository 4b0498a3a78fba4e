/*
 * A mutable record holding faculty and room clash-detection intervals, a speaker-busy flag, an
 * event id and creation and modification audit fields, nested in a static holder class.
 */
using dalrimex.Programme.Core.Domain.Settings;

namespace dalrimex.Programme.Core.Bus.Replication;

public static class ClashSettingsEvent
{
    /// <summary>
    /// Being a record, two instances compare equal when all their property values match.
    /// </summary>
    public record Updated : IClashSettings
    {
        public Guid EventId { get; set; }
        public TimeOnly FacultyClashDetectionInterval { get; set; }
        public TimeOnly RoomClashDetectionInterval { get; set; }
        public bool IsSpeakerBusySessionTimeSlot { get; set; }
        /// <summary>
        /// Both name fields start non-null, so they stay non-null even when never assigned.
        /// </summary>
        public string CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
        public string LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }
    }
}
