using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.Sessions;

namespace dalrimex.Programme.Core.Bus.Replication.Sessions;

/// <summary>
/// Interface describing a service which performs adding or update and removal operations
/// of sessions issued from the contract's messages consumed in the bus.
/// </summary>
public interface ISessionConsumerService
{
    /// <summary>
    /// Adds or updates a session based on the message's provided data.
    /// </summary>
    /// <param name="message"> The source session message. </param>
    /// <param name="cancellationToken"></param>
    /// <typeparam name="TMessage"> The message type, must be an implementation of <see cref="ISession"/>. </typeparam>
    /// <returns> An awaitable task which holds the added or updated session after task completion. </returns>
    Task<ISession> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken)
        where TMessage : ISession;

    /// <summary>
    /// Adds or updates many sessions based on the data provided in the message issued from the bus.
    /// Data from the message can be one message only or might be stored in an array.
    /// </summary>
    /// <param name="message"> The source sessions message. </param>
    /// <param name="cancellationToken"></param>
    /// <typeparam name="TMessage"> The message type, must be an implementation of <see cref="IDataMessage{TData}"/> with <see cref="TData"/> being an implementation of <see cref="ISession"/>. </typeparam>
    /// <typeparam name="TData"> The message's data type, must be an implementation of <see cref="ISession"/>. </typeparam>
    /// <returns>
    /// An awaitable task which holds the list of added or updated sessions after task completion.
    /// </returns>
    Task<(IEnumerable<ISession> Added, IEnumerable<ISession> Updated)> AddOrUpdateRangeAsync<TMessage, TData>(
        TMessage message,
        CancellationToken cancellationToken)
        where TMessage : IDataMessage<TData>
        where TData: ISession;

    /// <summary>
    /// Removes a session from the repository.
    /// </summary>
    /// <param name="id"> The session's identifier. </param>
    /// <param name="cancellationToken"></param>
    /// <returns> An awaitable task which holds the boolean value indicating if the session was successfully removed after task completion. </returns>
    Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken);

    /// <summary>
    /// Removes many sessions from the repository.
    /// </summary>
    /// <param name="ids"> The list of sessions identifiers to delete. </param>
    /// <param name="cancellationToken"></param>
    /// <returns> An awaitable task which holds the boolean value indicating if all sessions were successfully removed after task completion. </returns>
    Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken);
}
