/*
 * MassTransit consumers that apply replicated speaker events. Each nested class takes a
 * SagaBusContext and an ISpeakerConsumerService and passes the context to MessageConsumerBase.
 * Each one overrides Consume by handing the inherited Consume overload a lambda, which calls the
 * matching service method with the message and the consume context's cancellation token. Single
 * and bulk create and update events go to add-or-update calls, and delete events go to remove
 * calls by Id.
 */
using dalrimex.Bus.Replication;
using dalrimex.Bus.Saga.Services;
using dalrimex.Programme.Core.Domain.Speakers;
using MassTransit;

namespace dalrimex.Programme.Core.Bus.Replication.Speakers;

public static class SpeakerEventConsumerBase
{
    public class Created(SagaBusContext sagaBusContext, ISpeakerConsumerService consumerService)
        : MessageConsumerBase<SpeakerEvent.Created, ISpeaker>(sagaBusContext)
    {
        public override Task<ISpeaker?> Consume(ConsumeContext<SpeakerEvent.Created> context)
            => Consume(context, ctx => consumerService.AddOrUpdateAsync(ctx.Message, ctx.CancellationToken));
    }

    public class Updated(SagaBusContext sagaBusContext, ISpeakerConsumerService consumerService)
        : MessageConsumerBase<SpeakerEvent.Updated, ISpeaker>(sagaBusContext)
    {
        public override Task<ISpeaker?> Consume(ConsumeContext<SpeakerEvent.Updated> context)
            => Consume(context, ctx => consumerService.AddOrUpdateAsync(ctx.Message, ctx.CancellationToken));
    }

    public class Deleted(SagaBusContext sagaBusContext, ISpeakerConsumerService consumerService)
        : MessageConsumerBase<SpeakerEvent.Deleted, bool>(sagaBusContext)
    {
        /// <summary>
        /// Only the message's Id reaches the service, so no other field on the delete event affects
        /// the removal.
        /// </summary>
        public override Task<bool> Consume(ConsumeContext<SpeakerEvent.Deleted> context)
            => Consume(context, ctx => consumerService.RemoveAsync(ctx.Message.Id, ctx.CancellationToken));
    }

    public class BulkCreated(SagaBusContext sagaBusContext, ISpeakerConsumerService consumerService)
        : MessageConsumerBase<SpeakerEvent.BulkCreated, (IEnumerable<ISpeaker> NewEntity, IEnumerable<ISpeaker> OldEntity)>(sagaBusContext)
    {
        /// <summary>
        /// The generic arguments name both the bulk message type and its single Created event type,
        /// and the service's result comes back as the tuple named NewEntity and OldEntity.
        /// </summary>
        public override Task<(IEnumerable<ISpeaker> NewEntity, IEnumerable<ISpeaker> OldEntity)> Consume(ConsumeContext<SpeakerEvent.BulkCreated> context)
            => Consume(context, ctx => consumerService.AddOrUpdateRangeAsync<SpeakerEvent.BulkCreated, SpeakerEvent.Created>(ctx.Message, ctx.CancellationToken));
    }

    public class BulkUpdated(SagaBusContext sagaBusContext, ISpeakerConsumerService consumerService)
        : MessageConsumerBase<SpeakerEvent.BulkUpdated, (IEnumerable<ISpeaker> NewEntity, IEnumerable<ISpeaker> OldEntity)>(sagaBusContext)
    {
        /// <summary>
        /// Same shape as BulkCreated, but uses the Updated types as the generic arguments.
        /// </summary>
        public override Task<(IEnumerable<ISpeaker> NewEntity, IEnumerable<ISpeaker> OldEntity)> Consume(ConsumeContext<SpeakerEvent.BulkUpdated> context)
            => Consume(context, ctx => consumerService.AddOrUpdateRangeAsync<SpeakerEvent.BulkUpdated, SpeakerEvent.Updated>(ctx.Message, ctx.CancellationToken));
    }

    public class BulkDeleted(SagaBusContext sagaBusContext, ISpeakerConsumerService consumerService)
        : MessageConsumerBase<SpeakerEvent.BulkDeleted, bool>(sagaBusContext)
    {
        /// <summary>
        /// Select is deferred, so the Ids are read from Data only as RemoveRangeAsync enumerates
        /// them. An empty Data list passes an empty sequence.
        /// </summary>
        public override Task<bool> Consume(ConsumeContext<SpeakerEvent.BulkDeleted> context)
            => Consume(context, ctx => consumerService.RemoveRangeAsync(ctx.Message.Data.Select(x => x.Id), ctx.CancellationToken));
    }
}
