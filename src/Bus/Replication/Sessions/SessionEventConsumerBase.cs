/*
 * Replicates session events from the MassTransit bus: one consumer per SessionEvent kind, each
 * overriding Consume to hand the base class's Consume the context plus a delegate that calls the
 * shared ISessionConsumerService. Created and Updated both go to AddOrUpdateAsync, differing only
 * in the type argument. Bulk events go to AddOrUpdateRangeAsync with both the bulk and the
 * single-item event type, while both delete consumers pass only ids. Every call forwards the
 * message's cancellation token.
 */
using dalrimex.Bus.Replication;
using dalrimex.Bus.Saga.Services;
using dalrimex.Programme.Core.Domain.Sessions;
using MassTransit;

namespace dalrimex.Programme.Core.Bus.Replication.Sessions
{
    /// <summary>
    /// Holds no state; it only groups the consumers under one name.
    /// </summary>
    public static class SessionEventConsumerBase
    {
        /// <summary>
        /// The second generic argument of the base, ISession, must match what the service call
        /// returns, since that result is what Consume returns.
        /// </summary>
        public class Created(SagaBusContext sagaBusContext, ISessionConsumerService consumerService) : MessageConsumerBase<SessionEvent.Created, ISession>(sagaBusContext)
        {
            private readonly ISessionConsumerService _consumerService = consumerService;

            public override Task<ISession> Consume(ConsumeContext<SessionEvent.Created> context) =>
                base.Consume(context,
                    ctx => _consumerService.AddOrUpdateAsync<SessionEvent.Created>(ctx.Message, ctx.CancellationToken));
        }

        public class Updated(SagaBusContext sagaBusContext, ISessionConsumerService consumerService) : MessageConsumerBase<SessionEvent.Updated, ISession>(sagaBusContext)
        {
            private readonly ISessionConsumerService _consumerService = consumerService;

            public override Task<ISession> Consume(ConsumeContext<SessionEvent.Updated> context) =>
                base.Consume(context,
                    ctx => _consumerService.AddOrUpdateAsync<SessionEvent.Updated>(ctx.Message, ctx.CancellationToken));
        }

        /// <summary>
        /// Result type is bool here because RemoveAsync returns bool rather than the removed
        /// session.
        /// </summary>
        public class Deleted(SagaBusContext sagaBusContext, ISessionConsumerService consumerService) : MessageConsumerBase<SessionEvent.Deleted, bool>(sagaBusContext)
        {
            private readonly ISessionConsumerService _consumerService = consumerService;

            /// <summary>
            /// Only the message's Id reaches the service; the rest of the event payload is ignored.
            /// </summary>
            public override Task<bool> Consume(ConsumeContext<SessionEvent.Deleted> context) =>
                base.Consume(context,
                    ctx => _consumerService.RemoveAsync(ctx.Message.Id, ctx.CancellationToken));
        }

        public class BulkCreated(SagaBusContext sagaBusContext, ISessionConsumerService consumerService) : MessageConsumerBase<SessionEvent.BulkCreated, (IEnumerable<ISession> created, IEnumerable<ISession> updated)>(sagaBusContext)
        {
            private readonly ISessionConsumerService _consumerService = consumerService;

            /// <summary>
            /// The second type argument names the per-item event type, so the service is told how
            /// each element of the bulk message is typed; the tuple keeps created and updated
            /// sessions apart.
            /// </summary>
            public override Task<(IEnumerable<ISession> created, IEnumerable<ISession> updated)> Consume(ConsumeContext<SessionEvent.BulkCreated> context) =>
                base.Consume(context,
                    ctx => _consumerService.AddOrUpdateRangeAsync<SessionEvent.BulkCreated, SessionEvent.Created>(ctx.Message, ctx.CancellationToken));
        }

        public class BulkUpdated(SagaBusContext sagaBusContext, ISessionConsumerService consumerService) : MessageConsumerBase<SessionEvent.BulkUpdated, (IEnumerable<ISession> created, IEnumerable<ISession> updated)>(sagaBusContext)
        {
            private readonly ISessionConsumerService _consumerService = consumerService;

            public override Task<(IEnumerable<ISession> created, IEnumerable<ISession> updated)> Consume(ConsumeContext<SessionEvent.BulkUpdated> context) =>
                base.Consume(context,
                    ctx => _consumerService.AddOrUpdateRangeAsync<SessionEvent.BulkUpdated, SessionEvent.Updated>(ctx.Message, ctx.CancellationToken));
        }

        public class BulkDeleted(SagaBusContext sagaBusContext, ISessionConsumerService consumerService) : MessageConsumerBase<SessionEvent.BulkDeleted, bool>(sagaBusContext)
        {
            private readonly ISessionConsumerService _consumerService = consumerService;

            /// <summary>
            /// Select is lazy, so the ids are read from Data only when RemoveRangeAsync enumerates
            /// them; an empty Data yields an empty id sequence.
            /// </summary>
            public override Task<bool> Consume(ConsumeContext<SessionEvent.BulkDeleted> context) =>
                base.Consume(context,
                    ctx => _consumerService.RemoveRangeAsync(ctx.Message.Data.Select(x => x.Id), ctx.CancellationToken));
        }
    }
}
