/*
 * Replication messages for chair custom field values. The single created, updated and deleted
 * records reuse shared base records. The bulk records wrap lists of them, and each generic
 * parameter is restricted to the matching single record or a subtype.
 */
using System.Collections.Generic;
using dalrimex.Bus.Contracts;
using dalrimex.Core.Dtos.Replication.EntityCustomFieldValues;

namespace dalrimex.Programme.Core.Bus.Replication.Chairs;
public static class ChairCustomFieldValuesEvent
{
    public record Created : Synced
    {
        public Created() : base() { }
    };

    public record Updated : Synced
    {
        public Updated() : base() { }
    }

    /// <summary>
    /// The base is fully qualified because the bare name Deleted here would resolve to this nested
    /// record itself.
    /// </summary>
    public record Deleted : dalrimex.Core.Dtos.Replication.EntityCustomFieldValues.Deleted
    {
        public Deleted() : base() { }
    }

    public record BulkCreated<TCreated> : IDataMessage<TCreated> where TCreated : Created
    {
        public BulkCreated() : base() {
            // Starts empty, so a newly built message holds zero items rather than null.
            Data =  new List<TCreated>();
        }
        public IList<TCreated> Data { get; set; }
    }

    public record BulkUpdated<TUpdated> : IDataMessage<TUpdated> where TUpdated : Updated
    {
        public BulkUpdated() : base() {
            Data =  new List<TUpdated>();
        }
        public IList<TUpdated> Data { get; set; }
    }

    public record BulkDeleted<TDeleted> : IDataMessage<TDeleted> where TDeleted : Deleted
    {
        public BulkDeleted() : base() {
            Data =  new List<TDeleted>();
        }
        public IList<TDeleted> Data { get; set; }
    }
}
