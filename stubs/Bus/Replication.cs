// Stand-in for the maker's unpublished package dalrimex.Bus (namespace dalrimex.Bus.Replication):
// the base of the library's replication consumers.
using dalrimex.Bus.Saga.Services;
using MassTransit;

namespace dalrimex.Bus.Replication;

/// <summary>
/// A MassTransit consumer whose Consume returns the result of its work; a fault of the work fails the
/// returned task, so it reaches the bus.
/// </summary>
public abstract class MessageConsumerBase<TMessage, TResult> : IConsumer<TMessage>
    where TMessage : class
{
    /// <summary>
    /// The library's consumers hand on the saga bus context that they receive; nothing of it is read.
    /// </summary>
    protected MessageConsumerBase(SagaBusContext sagaBusContext)
    {
    }

    public abstract Task<TResult> Consume(ConsumeContext<TMessage> context);

    Task IConsumer<TMessage>.Consume(ConsumeContext<TMessage> context) => Consume(context);

    protected Task<TResult> Consume(ConsumeContext<TMessage> context, Func<ConsumeContext<TMessage>, Task<TResult>> work)
        => work(context);
}
