using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.Speakers;

namespace dalrimex.Programme.Core.Bus.Replication.Speakers;

/// <summary>
/// Interface describing a service which performs adding or update and removal operations
/// of speakers issued from the contract's messages consumed in the bus.
/// </summary>
public interface ISpeakerConsumerService
{
    /// <summary>
    /// Adds or updates a speaker based on the message's provided data.
    /// </summary>
    /// <param name="message"> The source speaker message. </param>
    /// <param name="cancellationToken"></param>
    /// <typeparam name="TMessage"> The message type, must be an implementation of <see cref="ISpeaker"/>. </typeparam>
    /// <returns> An awaitable task which holds the added or updated speaker after task completion. </returns>
    Task<ISpeaker> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken)
        where TMessage : ISpeaker;

    /// <summary>
    /// Adds or updates many speakers based on the data provided in the message issued from the bus.
    /// Data from the message can be one message only or might be stored in an array.
    /// </summary>
    /// <param name="message"> The source speakers message. </param>
    /// <param name="cancellationToken"></param>
    /// <typeparam name="TMessage"> The message type, must be an implementation of <see cref="IDataMessage{TData}"/> with <see cref="TData"/> being an implementation of <see cref="ISpeaker"/>. </typeparam>
    /// <typeparam name="TData"> The message's data type, must be an implementation of <see cref="ISpeaker"/>. </typeparam>
    /// <returns>
    /// An awaitable task which holds the list of added or updated speakers after task completion.
    /// </returns>
    Task<(IEnumerable<ISpeaker> Added, IEnumerable<ISpeaker> Updated)> AddOrUpdateRangeAsync<TMessage, TData>(
        TMessage message,
        CancellationToken cancellationToken)
        where TMessage : IDataMessage<TData>
        where TData: ISpeaker;

    /// <summary>
    /// Removes a speaker from the repository.
    /// </summary>
    /// <param name="id"> The speaker's identifier. </param>
    /// <param name="cancellationToken"></param>
    /// <returns> An awaitable task which holds the boolean value indicating if the speaker was successfully removed after task completion. </returns>
    Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken);

    /// <summary>
    /// Removes many speakers from the repository.
    /// </summary>
    /// <param name="ids"> The list of speakers identifiers to delete. </param>
    /// <param name="cancellationToken"></param>
    /// <returns> An awaitable task which holds the boolean value indicating if all speakers were successfully removed after task completion. </returns>
    Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken);
}
