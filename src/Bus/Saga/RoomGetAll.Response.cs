/*
 * Defines the message records for fetching every room: IdsCommand and IdsResponse return only room
 * ids, while Command and Response return full room Data. Both responses reuse
 * EntityResponseGetAllBase, generic over the item type.
 */
using dalrimex.Bus.Saga;
using dalrimex.Programme.Core.Domain.Rooms;

namespace dalrimex.Programme.Core.Bus.Saga;

public static partial class RoomGetAll
{

    public sealed record IdsCommand;

    public sealed record IdsResponse : EntityResponseGetAllBase<Guid>;
    
    public sealed record Command;

    public sealed record Response : EntityResponseGetAllBase<Data>;

    public sealed record Data: IRoom
    {
        public Guid Id { get; set; }
        
        public Guid EventId { get; set; }
        
        public string? ExternalReference { get; set; }
        
        /// <summary>
        /// Starts as an empty string, so Name is non-null even when no value is assigned.
        /// </summary>
        public string Name { get; set; } = string.Empty;
        
        public int? Capacity { get; set; }
        
        public int Order { get; set; }
    }
}
