/*
 * Defines the bus messages for replicating anomaly settings: one record for a single changed
 * setting, and a batch message that carries a list of those records.
 */
namespace dalrimex.Programme.Core.Bus.Replication;

using BusContracts = dalrimex.Bus.Contracts;

public static class AnomalySettingsEvent
{
    public record Updated : Domain.Settings.IAnomalySettings
    {
        public Guid EventId { get; set; }

        public Domain.Anomalies.AnomalyType Type { get; set; }

        public Domain.Anomalies.AnomalyStatus Status { get; set; }

        public bool Enabled { get; set; }

        public int Order { get; set; }

        public string CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
        public string LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }
    }

    /// <summary>
    /// The constraint lets a batch carry Updated or any record derived from it. Data starts as an
    /// empty list, so a batch built without entries holds an empty list rather than null.
    /// </summary>
    public record BulkUpdated<TUpdated> : BusContracts.IDataMessage<TUpdated> where TUpdated : Updated
    {
        public IList<TUpdated> Data { get; set; } = new List<TUpdated>();
    }
}
