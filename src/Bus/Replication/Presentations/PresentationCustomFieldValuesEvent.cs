using dalrimex.Core.Dtos.Replication.EntityCustomFieldValues;
using dalrimex.Bus.Contracts;

namespace dalrimex.Programme.Core.Bus.Replication.Presentations;

/// <summary>
/// Message contracts only; the single-item records add no members to their base types.
/// </summary>
public static class PresentationCustomFieldValuesEvent
{
    /// <summary>
    /// Presentation custom field values created.
    /// </summary>
    public record Created : Synced;
    
    /// <summary>
    /// Presentation custom field values updated.
    /// </summary>
    public record Updated : Synced;

    /// <summary>
    /// Presentation custom field values deleted.
    /// </summary>
    public record Deleted : dalrimex.Core.Dtos.Replication.EntityCustomFieldValues.Deleted;
    
    /// <summary>
    /// Represents that presentation custom field values have been created successfully.
    /// </summary>
    /// <typeparam name="TCreated">Type of created custom field values</typeparam>
    public record BulkCreated<TCreated> : IDataMessage<TCreated> 
        where TCreated : Created
    {
        /// <summary>
        /// Starts as an empty list so a batch with no items holds no null Data.
        /// </summary>
        public IList<TCreated> Data { get; set; } = new List<TCreated>();
    }

    /// <summary>
    /// Represents that presentation custom field values have been updated successfully.
    /// </summary>
    /// <typeparam name="TUpdated">Type of updated custom field values</typeparam>
    public record BulkUpdated<TUpdated> : IDataMessage<TUpdated> 
        where TUpdated : Updated
    {
        /// <summary>
        /// Starts empty, as in BulkCreated.
        /// </summary>
        public IList<TUpdated> Data { get; set; } = new List<TUpdated>();
    }

    /// <summary>
    /// Represents that presentation custom field values have been deleted successfully.
    /// </summary>
    /// <typeparam name="TDeleted">Type of deleted custom field values</typeparam>
    public record BulkDeleted<TDeleted> : IDataMessage<TDeleted> 
        where TDeleted : Deleted
    {
        /// <summary>
        /// Starts empty, as in BulkCreated.
        /// </summary>
        public IList<TDeleted> Data { get; set; } = new List<TDeleted>();
    }
}
