/*
 * Receives tag events from the MassTransit bus, with one nested consumer for each event kind:
 * single or bulk create, update and delete. Each consumer passes a SagaBusContext to its base
 * class and keeps an ITagConsumerService. Its Consume override hands the received context to the
 * base Consume, along with a lambda that calls the matching service method using the message and
 * the context's cancellation token. Creates and updates go to the same add-or-update calls, while
 * deletes pass only tag identifiers.
 */
using dalrimex.Bus.Replication;
using dalrimex.Bus.Saga.Services;
using dalrimex.Programme.Core.Domain.Tags;
using MassTransit;

namespace dalrimex.Programme.Core.Bus.Replication.Tags;

/// <summary>
/// A single class that exposes all tag consumer variants as nested types.
/// Reference as: TagEventConsumerBase.Created, TagEventConsumerBase.Updated, etc.
/// </summary>
public static class TagEventConsumerBase
{
    public class Created : MessageConsumerBase<TagEvent.Created, ITag>
    {
        private readonly ITagConsumerService _consumerService;

        public Created(SagaBusContext sagaBusContext, ITagConsumerService consumerService) : base(sagaBusContext)
        {
            _consumerService = consumerService;
        }

        /// <summary>
        /// Created and Updated both send the whole message to AddOrUpdateAsync and differ only in
        /// the message type they subscribe to.
        /// </summary>
        public override Task<ITag?> Consume(ConsumeContext<TagEvent.Created> context)
        {
            return base.Consume(context, ctx => _consumerService.AddOrUpdateAsync(ctx.Message, ctx.CancellationToken));
        }
    }

    public class Updated : MessageConsumerBase<TagEvent.Updated, ITag>
    {
        private readonly ITagConsumerService _consumerService;

        public Updated(SagaBusContext sagaBusContext, ITagConsumerService consumerService) : base(sagaBusContext)
        {
            _consumerService = consumerService;
        }

        public override Task<ITag?> Consume(ConsumeContext<TagEvent.Updated> context)
        {
            return base.Consume(context, ctx => _consumerService.AddOrUpdateAsync(ctx.Message, ctx.CancellationToken));
        }
    }

    public class Deleted : MessageConsumerBase<TagEvent.Deleted, bool>
    {
        private readonly ITagConsumerService _consumerService;

        public Deleted(SagaBusContext sagaBusContext, ITagConsumerService consumerService) : base(sagaBusContext)
        {
            _consumerService = consumerService;
        }

        public override Task<bool> Consume(ConsumeContext<TagEvent.Deleted> context)
        {
            // Only the deleted tag's Id is read from the message and passed to the service.
            return base.Consume(context, ctx => _consumerService.RemoveAsync(ctx.Message.Id, ctx.CancellationToken));
        }
    }

    public class BulkCreated : MessageConsumerBase<TagEvent.BulkCreated, (IEnumerable<ITag>, IEnumerable<ITag>)>
    {
        private readonly ITagConsumerService _consumerService;

        public BulkCreated(SagaBusContext sagaBusContext, ITagConsumerService consumerService) : base(sagaBusContext)
        {
            _consumerService = consumerService;
        }

        /// <summary>
        /// The two ITag sequences in the result come straight from AddOrUpdateRangeAsync, which
        /// decides their meaning.
        /// </summary>
        public override Task<(IEnumerable<ITag>, IEnumerable<ITag>)> Consume(ConsumeContext<TagEvent.BulkCreated> context)
        {
            // The second type argument pairs the bulk message with its single-item event: bulk
            // creates use TagEvent.Created, and bulk updates use TagEvent.Updated.
            return base.Consume(context, ctx => _consumerService.AddOrUpdateRangeAsync<TagEvent.BulkCreated, TagEvent.Created>(ctx.Message, ctx.CancellationToken));
        }
    }

    public class BulkUpdated : MessageConsumerBase<TagEvent.BulkUpdated, (IEnumerable<ITag>, IEnumerable<ITag>)>
    {
        private readonly ITagConsumerService _consumerService;

        public BulkUpdated(SagaBusContext sagaBusContext, ITagConsumerService consumerService) : base(sagaBusContext)
        {
            _consumerService = consumerService;
        }

        public override Task<(IEnumerable<ITag>, IEnumerable<ITag>)> Consume(ConsumeContext<TagEvent.BulkUpdated> context)
        {
            return base.Consume(context, ctx => _consumerService.AddOrUpdateRangeAsync<TagEvent.BulkUpdated, TagEvent.Updated>(ctx.Message, ctx.CancellationToken));
        }
    }

    public class BulkDeleted : MessageConsumerBase<TagEvent.BulkDeleted, bool>
    {
        private readonly ITagConsumerService _consumerService;

        public BulkDeleted(SagaBusContext sagaBusContext, ITagConsumerService consumerService) : base(sagaBusContext)
        {
            _consumerService = consumerService;
        }

        public override Task<bool> Consume(ConsumeContext<TagEvent.BulkDeleted> context)
        {
            // Select is deferred, so Ids are read from Data only when RemoveRangeAsync enumerates
            // the sequence, and again on each further enumeration.
            return base.Consume(context, ctx => _consumerService.RemoveRangeAsync(ctx.Message.Data.Select(x => x.Id), ctx.CancellationToken));
        }
    }
}
