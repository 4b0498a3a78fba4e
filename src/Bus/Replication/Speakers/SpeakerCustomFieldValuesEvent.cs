/*
 * Declares speaker custom-field-value replication messages: Created, Updated and Deleted records
 * built on shared replication base types, plus bulk records carrying a list of each.
 */
using System.Collections.Generic;
using dalrimex.Bus.Contracts;
using dalrimex.Core.Dtos.Replication.EntityCustomFieldValues;

namespace dalrimex.Programme.Core.Bus.Replication.Speakers;

public static class SpeakerCustomFieldValuesEvent
{
    public record Created() : Synced;
    
    public record Updated() : Synced;
    
    /// <summary>
    /// The base is fully qualified because an unqualified Deleted here would name this nested
    /// record itself.
    /// </summary>
    public record Deleted() : dalrimex.Core.Dtos.Replication.EntityCustomFieldValues.Deleted;
    
    /// <summary>
    /// Data starts as an empty list rather than null.
    /// </summary>
    public record BulkCreated<TCreated> : IDataMessage<TCreated> where TCreated : Created
    {
        public IList<TCreated> Data { get; set; } = new List<TCreated>();
    }
    
    public record BulkUpdated<TUpdated> : IDataMessage<TUpdated> where TUpdated : Updated
    {
        public IList<TUpdated> Data { get; set; } = new List<TUpdated>();
    }
    
    public record BulkDeleted<TDeleted> : IDataMessage<TDeleted> where TDeleted : Deleted
    {
        public IList<TDeleted> Data { get; set; } = new List<TDeleted>();
    }
}
