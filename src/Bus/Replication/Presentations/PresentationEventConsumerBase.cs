/*
 * Nested classes are MassTransit consumers, one per presentation message type. Each overrides
 * Consume to hand the context to MessageConsumerBase.Consume together with a delegate, and that
 * delegate calls IPresentationConsumerService with the message and the context's cancellation
 * token. Single Created and Updated messages both go to AddOrUpdateAsync. Bulk create and update
 * messages go to AddOrUpdateRangeAsync, and deletions pass only ids to the service.
 */
using dalrimex.Programme.Core.Domain.Presentations;

namespace dalrimex.Programme.Core.Bus.Replication.Presentations;

public static class PresentationEventConsumerBase
{
    /// <summary>
    /// Its result type is IPresentation, so the base consumer is typed on whatever AddOrUpdateAsync
    /// returns for the stored presentation.
    /// </summary>
    public class Created(dalrimex.Bus.Saga.Services.SagaBusContext sagaBusContext, IPresentationConsumerService consumerService) :
        dalrimex.Bus.Replication.MessageConsumerBase<PresentationEvent.Created, IPresentation>(sagaBusContext)
    {
        public override Task<IPresentation> Consume(MassTransit.ConsumeContext<PresentationEvent.Created> context) =>
            base.Consume(context, ctx => consumerService.AddOrUpdateAsync(ctx.Message, ctx.CancellationToken));
    }

    public class Updated(dalrimex.Bus.Saga.Services.SagaBusContext sagaBusContext, IPresentationConsumerService consumerService) :
        dalrimex.Bus.Replication.MessageConsumerBase<PresentationEvent.Updated, IPresentation>(sagaBusContext)
    {
        /// <summary>
        /// The delegate is the same as the one in Created, so an Updated message is applied through
        /// the same add-or-update path.
        /// </summary>
        public override Task<IPresentation> Consume(MassTransit.ConsumeContext<PresentationEvent.Updated> context) =>
            base.Consume(context, ctx => consumerService.AddOrUpdateAsync(ctx.Message, ctx.CancellationToken));
    }

    /// <summary>
    /// Only the message Id reaches RemoveAsync, and the bool it returns becomes the consumer's
    /// result.
    /// </summary>
    public class Deleted(dalrimex.Bus.Saga.Services.SagaBusContext sagaBusContext, IPresentationConsumerService consumerService) :
        dalrimex.Bus.Replication.MessageConsumerBase<PresentationEvent.Deleted, bool>(sagaBusContext)
    {
        public override Task<bool> Consume(MassTransit.ConsumeContext<PresentationEvent.Deleted> context) =>
            base.Consume(context, ctx => consumerService.RemoveAsync(ctx.Message.Id, ctx.CancellationToken));
    }

    /// <summary>
    /// The batch and item types are passed explicitly to AddOrUpdateRangeAsync, which returns
    /// created and updated presentations as two separate sequences.
    /// </summary>
    public class BulkCreated(dalrimex.Bus.Saga.Services.SagaBusContext sagaBusContext, IPresentationConsumerService consumerService) :
        dalrimex.Bus.Replication.MessageConsumerBase<PresentationEvent.BulkCreated, (IEnumerable<IPresentation> Created, IEnumerable<IPresentation> Updated)>(sagaBusContext)
    {
        public override Task<(IEnumerable<IPresentation> Created, IEnumerable<IPresentation> Updated)> Consume(MassTransit.ConsumeContext<PresentationEvent.BulkCreated> context) =>
            base.Consume(context, ctx => consumerService.AddOrUpdateRangeAsync<PresentationEvent.BulkCreated, PresentationEvent.Created>(ctx.Message, ctx.CancellationToken));
    }

    public class BulkUpdated(dalrimex.Bus.Saga.Services.SagaBusContext sagaBusContext, IPresentationConsumerService consumerService) :
        dalrimex.Bus.Replication.MessageConsumerBase<PresentationEvent.BulkUpdated, (IEnumerable<IPresentation> Created, IEnumerable<IPresentation> Updated)>(sagaBusContext)
    {
        /// <summary>
        /// This mirrors BulkCreated except for the type arguments, which here name the Updated
        /// batch and its item record.
        /// </summary>
        public override Task<(IEnumerable<IPresentation> Created, IEnumerable<IPresentation> Updated)> Consume(MassTransit.ConsumeContext<PresentationEvent.BulkUpdated> context) =>
            base.Consume(context, ctx => consumerService.AddOrUpdateRangeAsync<PresentationEvent.BulkUpdated, PresentationEvent.Updated>(ctx.Message, ctx.CancellationToken));
    }

    public class BulkDeleted(dalrimex.Bus.Saga.Services.SagaBusContext sagaBusContext, IPresentationConsumerService consumerService) :
        dalrimex.Bus.Replication.MessageConsumerBase<PresentationEvent.BulkDeleted, bool>(sagaBusContext)
    {
        /// <summary>
        /// The batch is reduced to its Ids with a lazy Select, so the sequence is only enumerated
        /// when RemoveRangeAsync reads it.
        /// </summary>
        public override Task<bool> Consume(MassTransit.ConsumeContext<PresentationEvent.BulkDeleted> context) =>
            base.Consume(context, ctx => consumerService.RemoveRangeAsync(ctx.Message.Data.Select(x => x.Id), ctx.CancellationToken));
    }
}
