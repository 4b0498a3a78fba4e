/*
 * Replication messages for anomaly settings. A single Updated record carries one setting's anomaly
 * type, status, enabled flag, order and audit fields, and BulkUpdated wraps a list of those
 * records so that many settings travel in one message.
 */
using dalrimex.Bus.Contracts;
using dalrimex.Core.Interfaces.Entity;
using dalrimex.Programme.Core.Domain.Anomalies;
using dalrimex.Programme.Core.Domain.Settings;

namespace dalrimex.Programme.Core.Bus.Replication.Settings;

public static class AnomalySettingsEvent
{
    public sealed record Updated : IAnomalySettings, IAuditable
    {
        public Guid EventId { get; set; }
        public AnomalyType Type { get; set; }
        public AnomalyStatus Status { get; set; }
        public bool Enabled { get; set; }
        public int Order { get; set; }
        public string CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
        public string LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }
    }
    
    public sealed record BulkUpdated : IDataMessage<Updated>
    {
        /// <summary>
        /// Starts as an empty list, so a newly constructed message has no items instead of a null
        /// Data.
        /// </summary>
        public IList<Updated> Data { get; set; } = new List<Updated>();
    }
}
