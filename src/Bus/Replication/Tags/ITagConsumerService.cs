using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.Tags;

namespace dalrimex.Programme.Core.Bus.Replication.Tags;

/// <summary>
/// Interface describing a service which performs adding or update and removal operations
/// of tags issued from the contract's messages consumed in the bus.
/// </summary>
public interface ITagConsumerService
{
    /// <summary>
    /// Adds or updates a tag based on the message's provided data.
    /// </summary>
    /// <param name="message"> The source tag message. </param>
    /// <param name="cancellationToken"></param>
    /// <typeparam name="TMessage"> The message type, must be an implementation of <see cref="ITag"/>. </typeparam>
    /// <returns> An awaitable task which holds the added or updated tag after task completion. </returns>
    Task<ITag> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken)
        where TMessage : ITag;

    /// <summary>
    /// Adds or updates many tags based on the data provided in the message issued from the bus.
    /// Data from the message can be one message only or might be stored in an array.
    /// </summary>
    /// <param name="message"> The source tags message. </param>
    /// <param name="cancellationToken"></param>
    /// <typeparam name="TMessage"> The message type, must be an implementation of <see cref="IDataMessage{TData}"/> with <see cref="TData"/> being an implementation of <see cref="ITag"/>. </typeparam>
    /// <typeparam name="TData"> The message's data type, must be an implementation of <see cref="ITag"/>. </typeparam>
    /// <returns>
    /// An awaitable task which holds the list of added or updated tags after task completion.
    /// </returns>
    Task<(IEnumerable<ITag> Added, IEnumerable<ITag> Updated)> AddOrUpdateRangeAsync<TMessage, TData>(
        TMessage message,
        CancellationToken cancellationToken)
        where TMessage : IDataMessage<TData>
        where TData: ITag;

    /// <summary>
    /// Removes a tag from the repository.
    /// </summary>
    /// <param name="id"> The tag's identifier. </param>
    /// <param name="cancellationToken"></param>
    /// <returns> An awaitable task which holds the boolean value indicating if the tag was successfully removed after task completion. </returns>
    Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken);

    /// <summary>
    /// Removes many tags from the repository.
    /// </summary>
    /// <param name="ids"> The list of tags identifiers to delete. </param>
    /// <param name="cancellationToken"></param>
    /// <returns> An awaitable task which holds the boolean value indicating if all tags were successfully removed after task completion. </returns>
    Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken);
}
