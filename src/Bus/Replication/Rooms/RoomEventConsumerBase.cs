/*
 * Routes each room replication event from MassTransit to IRoomConsumerService. Each nested
 * consumer passes its ConsumeContext to the inherited Consume overload of MessageConsumerBase,
 * along with a lambda that calls the service with the message and the context's cancellation
 * token. The lambda's result type matches the consumer's second type argument. Single create and
 * update events share one add-or-update call, deletes pass only room ids, and bulk events use the
 * range methods. The SagaBusContext each constructor receives is handed only to the base class.
 */
using dalrimex.Bus.Contracts;
using dalrimex.Bus.Replication;
using dalrimex.Bus.Saga.Services;
using dalrimex.Programme.Core.Domain.Rooms;
using MassTransit;

namespace dalrimex.Programme.Core.Bus.Replication.Rooms;

/// <summary>
/// Groups the room consumers as nested classes, so each one is named by its event, for example
/// RoomEventConsumerBase.Created.
/// </summary>
public static class RoomEventConsumerBase
{
    /// <summary>
    /// Base consumer for <see cref="RoomEvent.Created"/>
    /// </summary>
    public class Created(SagaBusContext sagaBusContext, IRoomConsumerService consumerService) 
        : MessageConsumerBase<RoomEvent.Created, IRoom>(sagaBusContext)
    {
        /// <summary>
        /// Created and Updated both call AddOrUpdateAsync with the whole message, so the two events
        /// are handled the same way here and differ only in message type.
        /// </summary>
        public override Task<IRoom?> Consume(ConsumeContext<RoomEvent.Created> context)
            => Consume(context, 
                ctx => consumerService.AddOrUpdateAsync(ctx.Message, ctx.CancellationToken));
    }
    
    /// <summary>
    /// Base consumer for <see cref="RoomEvent.Updated"/>
    /// </summary>
    public class Updated(SagaBusContext sagaBusContext, IRoomConsumerService consumerService) 
        : MessageConsumerBase<RoomEvent.Updated, IRoom>(sagaBusContext)
    {
        public override Task<IRoom?> Consume(ConsumeContext<RoomEvent.Updated> context)
            => Consume(context, 
                ctx => consumerService.AddOrUpdateAsync(ctx.Message, ctx.CancellationToken));
    }

    /// <summary>
    /// Base consumer for <see cref="RoomEvent.Deleted"/>
    /// </summary>
    public class Deleted(SagaBusContext sagaBusContext, IRoomConsumerService consumerService) : MessageConsumerBase<RoomEvent.Deleted, bool>(sagaBusContext)
    {
        /// <summary>
        /// Only the message's Id reaches the service, and the service's bool result becomes the
        /// consumer's result.
        /// </summary>
        public override Task<bool> Consume(ConsumeContext<RoomEvent.Deleted> context)
            => Consume(context, 
                ctx => consumerService.RemoveAsync(ctx.Message.Id, ctx.CancellationToken));
    }
    
    /// <summary>
    /// Base consumer for <see cref="RoomEvent.BulkCreated"/>
    /// </summary>
    public class BulkCreated(SagaBusContext sagaBusContext, IRoomConsumerService consumerService) 
        : MessageConsumerBase<RoomEvent.BulkCreated, (IEnumerable<IRoom> Added, IEnumerable<IRoom> Updated)>(sagaBusContext)
    {
        /// <summary>
        /// The second type argument names the single-item event contained in the batch; results
        /// come back split into added and updated rooms.
        /// </summary>
        public override Task<(IEnumerable<IRoom> Added, IEnumerable<IRoom> Updated)> Consume(
            ConsumeContext<RoomEvent.BulkCreated> context) => Consume(context,
            ctx => consumerService.AddOrUpdateRangeAsync<RoomEvent.BulkCreated, RoomEvent.Created>
                (ctx.Message, ctx.CancellationToken));
    }
    
    /// <summary>
    /// Base consumer for <see cref="RoomEvent.BulkUpdated"/>
    /// </summary>
    public class BulkUpdated(SagaBusContext sagaBusContext, IRoomConsumerService consumerService) 
        : MessageConsumerBase<RoomEvent.BulkUpdated, (IEnumerable<IRoom> Added, IEnumerable<IRoom> Updated)>(sagaBusContext)
    {
        /// <summary>
        /// Mirrors BulkCreated, but names RoomEvent.Updated as the item type, so both bulk upserts
        /// return the same added and updated split.
        /// </summary>
        public override Task<(IEnumerable<IRoom> Added, IEnumerable<IRoom> Updated)> Consume(
            ConsumeContext<RoomEvent.BulkUpdated> context) => Consume(context,
            ctx => consumerService.AddOrUpdateRangeAsync<RoomEvent.BulkUpdated, RoomEvent.Updated>
                (ctx.Message, ctx.CancellationToken));
    }

    /// <summary>
    /// Base consumer for <see cref="RoomEvent.BulkDeleted"/>
    /// </summary>
    public class BulkDeleted(SagaBusContext sagaBusContext, IRoomConsumerService consumerService) : MessageConsumerBase<RoomEvent.BulkDeleted, bool>(sagaBusContext)
    {
        /// <summary>
        /// Select is deferred, so the ids are read from Data only when RemoveRangeAsync enumerates
        /// them. An empty Data list produces an empty id sequence.
        /// </summary>
        public override Task<bool> Consume(ConsumeContext<RoomEvent.BulkDeleted> context)
            => Consume(context, 
                ctx => consumerService.RemoveRangeAsync(ctx.Message.Data.Select(x => x.Id), ctx.CancellationToken));
    }
}
