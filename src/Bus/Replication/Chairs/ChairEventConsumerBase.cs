/*
 * Replicates chair events from the bus into local chair storage. Each nested class handles one
 * event type, single or bulk, by passing the consume context and a delegate to the shared
 * MessageConsumerBase.Consume. The delegate forwards the message to the injected
 * IChairConsumerService. Created and Updated events go through the same add-or-update call, and
 * delete events pass only identifiers. The consumers keep no state beyond the injected service.
 */
using dalrimex.Bus.Replication;
using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace dalrimex.Programme.Core.Bus.Replication.Chairs
{
    /// <summary>
    /// The static class only groups the consumers; each nested class is closed over its own event
    /// type and the result type its service call returns.
    /// </summary>
    public static class ChairEventConsumerBase
    {
        public class Created : MessageConsumerBase<ChairEvent.Created, Domain.Chairs.IChair>
        {
            private IChairConsumerService _consumerService;
            public Created(SagaBusContext sagaBusContext, IChairConsumerService consumerService) : base(sagaBusContext)
            {
                _consumerService = consumerService;
            }

            public override Task<Domain.Chairs.IChair> Consume(MassTransit.ConsumeContext<ChairEvent.Created> context)
            {
                // The lambda reads the context the base passes back rather than capturing context,
                // and forwards its cancellation token so the service call can be cancelled along
                // with the message. Because the call is add-or-update, a Created event for a chair
                // that already exists updates it instead of failing.
                return base.Consume(context, (ctx) => _consumerService.AddOrUpdateAsync(ctx.Message, ctx.CancellationToken));
            }
        }

        public class Updated : MessageConsumerBase<ChairEvent.Updated, Domain.Chairs.IChair>
        {
            private IChairConsumerService _consumerService;
            public Updated(SagaBusContext sagaBusContext, IChairConsumerService consumerService) : base(sagaBusContext)
            {
                _consumerService = consumerService;
            }

            public override Task<Domain.Chairs.IChair> Consume(MassTransit.ConsumeContext<ChairEvent.Updated> context)
            {
                // Uses the same add-or-update call as Created, so an Updated event for a chair not
                // yet stored adds it.
                return base.Consume(context, (ctx) => _consumerService.AddOrUpdateAsync(ctx.Message, ctx.CancellationToken));
            }
        }

        public class Deleted : MessageConsumerBase<ChairEvent.Deleted, bool>
        {
            private IChairConsumerService _consumerService;
            public Deleted(SagaBusContext sagaBusContext, IChairConsumerService consumerService) : base(sagaBusContext)
            {
                _consumerService = consumerService;
            }

            public override Task<bool> Consume(MassTransit.ConsumeContext<ChairEvent.Deleted> context)
            {
                // Only the message Id reaches the service, and the consumer's result is the bool
                // the service returns.
                return base.Consume(context, (ctx) => _consumerService.RemoveAsync(ctx.Message.Id, ctx.CancellationToken));
            }
        }

        /// <summary>
        /// The result splits the batch into the chairs added and the chairs updated.
        /// </summary>
        public class BulkCreated : MessageConsumerBase<ChairEvent.BulkCreated, (IEnumerable<Domain.Chairs.IChair> Added, IEnumerable<Domain.Chairs.IChair> Updated)>
        {
            private IChairConsumerService _consumerService;
            public BulkCreated(SagaBusContext sagaBusContext, IChairConsumerService consumerService) : base(sagaBusContext)
            {
                _consumerService = consumerService;
            }

            public override Task<(IEnumerable<Domain.Chairs.IChair> Added, IEnumerable<Domain.Chairs.IChair> Updated)> Consume(MassTransit.ConsumeContext<ChairEvent.BulkCreated> context)
            {
                // The two type arguments name the batch message and the single-item event type
                // inside it, which is the same type the single Created consumer handles.
                return base.Consume(context, (ctx) => _consumerService.AddOrUpdateRangeAsync<ChairEvent.BulkCreated, ChairEvent.Created>(ctx.Message, ctx.CancellationToken));
            }
        }

        public class BulkUpdated : MessageConsumerBase<ChairEvent.BulkUpdated, (IEnumerable<Domain.Chairs.IChair> Added, IEnumerable<Domain.Chairs.IChair> Updated)>
        {
            private IChairConsumerService _consumerService;
            public BulkUpdated(SagaBusContext sagaBusContext, IChairConsumerService consumerService) : base(sagaBusContext)
            {
                _consumerService = consumerService;
            }

            public override Task<(IEnumerable<Domain.Chairs.IChair> Added, IEnumerable<Domain.Chairs.IChair> Updated)> Consume(MassTransit.ConsumeContext<ChairEvent.BulkUpdated> context)
            {
                // Mirrors BulkCreated but uses the Updated item type.
                return base.Consume(context, (ctx) => _consumerService.AddOrUpdateRangeAsync<ChairEvent.BulkUpdated, ChairEvent.Updated>(ctx.Message, ctx.CancellationToken));
            }
        }

        public class BulkDeleted : MessageConsumerBase<ChairEvent.BulkDeleted, bool>
        {
            private IChairConsumerService _consumerService;
            public BulkDeleted(SagaBusContext sagaBusContext, IChairConsumerService consumerService) : base(sagaBusContext)
            {
                _consumerService = consumerService;
            }

            public override Task<bool> Consume(MassTransit.ConsumeContext<ChairEvent.BulkDeleted> context)
            {
                // Select is lazy, so the Id projection runs only when the service enumerates it. A
                // null Data throws ArgumentNullException here, before the service is called, and
                // an empty Data gives an empty id sequence.
                return base.Consume(context, (ctx) => _consumerService.RemoveRangeAsync(ctx.Message.Data.Select(x => x.Id), ctx.CancellationToken));
            }
        }
    }
}
