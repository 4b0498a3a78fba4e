/*
 * Session-scoped custom-field-value replication messages: single-item created, updated and deleted
 * records, plus generic bulk wrappers that each carry a list of one of those kinds.
 */
using dalrimex.Bus.Contracts;
using dalrimex.Core.Dtos.Replication.EntityCustomFieldValues;

namespace dalrimex.Programme.Core.Bus.Replication.Sessions;

public static class SessionCustomFieldValuesEvent
{
    public record Created : Synced;

    public record Updated : Synced;

    /// <summary>
    /// Qualified with global:: because an unqualified Deleted here would resolve to this nested
    /// record itself, making it its own base type.
    /// </summary>
    public record Deleted : global::dalrimex.Core.Dtos.Replication.EntityCustomFieldValues.Deleted;

    /// <summary>
    /// The type parameter lets a bulk message carry a subtype of Created while still satisfying
    /// IDataMessage for that subtype.
    /// </summary>
    public record BulkCreated<TCreated> : IDataMessage<TCreated> where TCreated : Created
    {
        public IList<TCreated> Data { get; set; }
        
        public BulkCreated()
        {
            // Starts as an empty list so a freshly constructed message can be filled with Add.
            Data = new List<TCreated>();
        }
    }

    public record BulkUpdated<TUpdated> : IDataMessage<TUpdated> where TUpdated : Updated
    {
        public IList<TUpdated> Data { get; set; }

        public BulkUpdated()
        {
            Data = new List<TUpdated>();
        }
    }

    public record BulkDeleted<TDeleted> : IDataMessage<TDeleted> where TDeleted : Deleted
    {
        public IList<TDeleted> Data { get; set; }

        public BulkDeleted()
        {
            Data = new List<TDeleted>();
        }
    }
}
