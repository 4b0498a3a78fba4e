using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.TagTypes;

namespace dalrimex.Programme.Core.Bus.Replication.TagTypes;

/// <summary>
/// Interface describing a service which performs adding or update and removal operations
/// of tagTypes issued from the contract's messages consumed in the bus.
/// </summary>
public interface ITagTypeConsumerService
{
    /// <summary>
    /// Adds or updates a tagType based on the message's provided data.
    /// </summary>
    /// <param name="message"> The source tagType message. </param>
    /// <param name="cancellationToken"></param>
    /// <typeparam name="TMessage"> The message type, must be an implementation of <see cref="ITagType"/>. </typeparam>
    /// <returns> An awaitable task which holds the added or updated tagType after task completion. </returns>
    Task<ITagType> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken)
        where TMessage : ITagType;

    /// <summary>
    /// Adds or updates many tagTypes based on the data provided in the message issued from the bus.
    /// Data from the message can be one message only or might be stored in an array.
    /// </summary>
    /// <param name="message"> The source tagTypes message. </param>
    /// <param name="cancellationToken"></param>
    /// <typeparam name="TMessage"> The message type, must be an implementation of <see cref="IDataMessage{TData}"/> with <see cref="TData"/> being an implementation of <see cref="ITagType"/>. </typeparam>
    /// <typeparam name="TData"> The message's data type, must be an implementation of <see cref="ITagType"/>. </typeparam>
    /// <returns>
    /// An awaitable task which holds the list of added or updated tagTypes after task completion.
    /// </returns>
    Task<(IEnumerable<ITagType> Added, IEnumerable<ITagType> Updated)> AddOrUpdateRangeAsync<TMessage, TData>(
        TMessage message,
        CancellationToken cancellationToken)
        where TMessage : IDataMessage<TData>
        where TData: ITagType;

    /// <summary>
    /// Removes a tagType from the repository.
    /// </summary>
    /// <param name="id"> The tagType's identifier. </param>
    /// <param name="cancellationToken"></param>
    /// <returns> An awaitable task which holds the boolean value indicating if the tagType was successfully removed after task completion. </returns>
    Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken);

    /// <summary>
    /// Removes many tagTypes from the repository.
    /// </summary>
    /// <param name="ids"> The list of tagTypes identifiers to delete. </param>
    /// <param name="cancellationToken"></param>
    /// <returns> An awaitable task which holds the boolean value indicating if all tagTypes were successfully removed after task completion. </returns>
    Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken);
}
