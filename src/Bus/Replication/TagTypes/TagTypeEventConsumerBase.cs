/*
 * Applies replicated tag-type bus messages to local state through an injected consumer service.
 * Each nested class handles one message type. Single and bulk create and update messages go to
 * upsert calls, and delete messages go to remove calls by id. Every handler passes its service
 * call to the shared base Consume as a delegate that takes the consume context. The service call
 * receives that context's message and cancellation token.
 */
using dalrimex.Bus.Replication;
using dalrimex.Bus.Saga.Services;
using dalrimex.Programme.Core.Domain.TagTypes;
using MassTransit;

namespace dalrimex.Programme.Core.Bus.Replication.TagTypes
{
    public static class TagTypeEventConsumerBase
    {
        public class Created : MessageConsumerBase<TagTypeEvent.Created, ITagType>
        {
            /// <summary>
            /// The service that does the actual write. It is injected per consumer and kept for the
            /// consumer's lifetime.
            /// </summary>
            private readonly ITagTypeConsumerService _consumerService;

            public Created(SagaBusContext sagaBusContext, ITagTypeConsumerService consumerService)
                : base(sagaBusContext) => _consumerService =
                consumerService;

            /// <summary>
            /// Created and Updated both route to the same AddOrUpdateAsync call, so this handler
            /// does not tell a new tag type from an existing one. The stored ITagType the service
            /// returns becomes the consumer's result.
            /// </summary>
            public override Task<ITagType> Consume(ConsumeContext<TagTypeEvent.Created> context) =>
                base.Consume(context,
                    ctx => _consumerService.AddOrUpdateAsync(ctx.Message,
                        ctx.CancellationToken));
        }

        public class Updated : MessageConsumerBase<TagTypeEvent.Updated, ITagType>
        {
            private readonly ITagTypeConsumerService _consumerService;

            public Updated(SagaBusContext sagaBusContext, ITagTypeConsumerService consumerService)
                : base(sagaBusContext) => _consumerService =
                consumerService;

            public override Task<ITagType> Consume(ConsumeContext<TagTypeEvent.Updated> context) =>
                base.Consume(context,
                    ctx => _consumerService.AddOrUpdateAsync(ctx.Message,
                        ctx.CancellationToken));
        }

        /// <summary>
        /// Only the message's Id is used for removal, and the bool from RemoveAsync is passed back
        /// as the result.
        /// </summary>
        public class Deleted : MessageConsumerBase<TagTypeEvent.Deleted, bool>
        {
            private readonly ITagTypeConsumerService _consumerService;

            public Deleted(SagaBusContext sagaBusContext, ITagTypeConsumerService consumerService)
                : base(sagaBusContext) => _consumerService =
                consumerService;

            public override Task<bool> Consume(ConsumeContext<TagTypeEvent.Deleted> context) =>
                base.Consume(context,
                    ctx => _consumerService.RemoveAsync(ctx.Message.Id,
                        ctx.CancellationToken));
        }

        public class BulkCreated : MessageConsumerBase<TagTypeEvent.BulkCreated,
            (IEnumerable<ITagType> Created, IEnumerable<ITagType> Updated)>
        {
            private readonly ITagTypeConsumerService _consumerService;

            public BulkCreated(SagaBusContext sagaBusContext, ITagTypeConsumerService consumerService)
                : base(sagaBusContext) => _consumerService =
                consumerService;

            /// <summary>
            /// The second type argument pairs the bulk message with the single Created event type.
            /// The tuple separates the items the service reports as created from those it reports
            /// as updated.
            /// </summary>
            public override Task<(IEnumerable<ITagType> Created, IEnumerable<ITagType> Updated)> Consume(
                ConsumeContext<TagTypeEvent.BulkCreated> context) =>
                base.Consume(context,
                    ctx => _consumerService
                        .AddOrUpdateRangeAsync<TagTypeEvent.BulkCreated, TagTypeEvent.Created>(
                            ctx.Message,
                            ctx.CancellationToken));
        }

        public class BulkUpdated : MessageConsumerBase<TagTypeEvent.BulkUpdated,
            (IEnumerable<ITagType> Created, IEnumerable<ITagType> Updated)>
        {
            private readonly ITagTypeConsumerService _consumerService;

            public BulkUpdated(SagaBusContext sagaBusContext, ITagTypeConsumerService consumerService)
                : base(sagaBusContext) => _consumerService =
                consumerService;

            /// <summary>
            /// This is the same range upsert as BulkCreated, but paired with the Updated event
            /// type. An update for an unknown tag type can therefore still appear in the Created
            /// half of the tuple.
            /// </summary>
            public override Task<(IEnumerable<ITagType> Created, IEnumerable<ITagType> Updated)> Consume(
                ConsumeContext<TagTypeEvent.BulkUpdated> context) =>
                base.Consume(context,
                    ctx => _consumerService
                        .AddOrUpdateRangeAsync<TagTypeEvent.BulkUpdated,
                            TagTypeEvent.Updated>(ctx.Message,
                            ctx.CancellationToken));
        }

        public class BulkDeleted : MessageConsumerBase<TagTypeEvent.BulkDeleted, bool>
        {
            private readonly ITagTypeConsumerService _consumerService;

            public BulkDeleted(SagaBusContext sagaBusContext, ITagTypeConsumerService consumerService)
                : base(sagaBusContext) => _consumerService =
                consumerService;

            /// <summary>
            /// The ids are projected lazily from Message.Data, so they are read only when
            /// RemoveRangeAsync enumerates them. An empty Data list yields an empty id sequence.
            /// </summary>
            public override Task<bool> Consume(ConsumeContext<TagTypeEvent.BulkDeleted> context) =>
                base.Consume(context,
                    ctx => _consumerService.RemoveRangeAsync(ctx.Message.Data.Select(x => x.Id),
                        ctx.CancellationToken));
        }
    }
}
