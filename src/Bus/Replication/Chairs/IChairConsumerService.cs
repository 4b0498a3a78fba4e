using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.Chairs;

namespace dalrimex.Programme.Core.Bus.Replication.Chairs;

/// <summary>
/// Interface describing a service which performs adding or update and removal operations
/// of chairs issued from the contract's messages consumed in the bus.
/// </summary>
public interface IChairConsumerService
{
    /// <summary>
    /// Adds or updates a chair based on the message's provided data.
    /// </summary>
    /// <param name="message"> The source chair message. </param>
    /// <param name="cancellationToken"></param>
    /// <typeparam name="TMessage"> The message type, must be an implementation of <see cref="IChair"/>. </typeparam>
    /// <returns> An awaitable task which holds the added or updated chair after task completion. </returns>
    Task<IChair> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken)
        where TMessage : IChair;

    /// <summary>
    /// Adds or updates many chairs based on the data provided in the message issued from the bus.
    /// Data from the message can be one message only or might be stored in an array.
    /// </summary>
    /// <param name="message"> The source chairs message. </param>
    /// <param name="cancellationToken"></param>
    /// <typeparam name="TMessage"> The message type, must be an implementation of <see cref="IDataMessage{TData}"/> with <see cref="TData"/> being an implementation of <see cref="IChair"/>. </typeparam>
    /// <typeparam name="TData"> The message's data type, must be an implementation of <see cref="IChair"/>. </typeparam>
    /// <returns>
    /// An awaitable task which holds the list of added or updated chairs after task completion.
    /// </returns>
    Task<(IEnumerable<IChair> Added, IEnumerable<IChair> Updated)> AddOrUpdateRangeAsync<TMessage, TData>(
        TMessage message,
        CancellationToken cancellationToken)
        where TMessage : IDataMessage<TData>
        where TData: IChair;

    /// <summary>
    /// Removes a chair from the repository.
    /// </summary>
    /// <param name="id"> The chair's identifier. </param>
    /// <param name="cancellationToken"></param>
    /// <returns> An awaitable task which holds the boolean value indicating if the chair was successfully removed after task completion. </returns>
    Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken);

    /// <summary>
    /// Removes many chairs from the repository.
    /// </summary>
    /// <param name="ids"> The list of chairs identifiers to delete. </param>
    /// <param name="cancellationToken"></param>
    /// <returns> An awaitable task which holds the boolean value indicating if all chairs were successfully removed after task completion. </returns>
    Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken);
}
