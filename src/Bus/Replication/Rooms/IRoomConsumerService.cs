using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.Rooms;

namespace dalrimex.Programme.Core.Bus.Replication.Rooms;

/// <summary>
/// Interface describing a service which performs adding or update and removal operations
/// of rooms issued from the contract's messages consumed in the bus.
/// </summary>
public interface IRoomConsumerService
{
    /// <summary>
    /// Adds or updates a room based on the message's provided data.
    /// </summary>
    /// <param name="message"> The source room message. </param>
    /// <param name="cancellationToken"></param>
    /// <typeparam name="TMessage"> The message type, must be an implementation of <see cref="IRoom"/>. </typeparam>
    /// <returns> An awaitable task which holds the added or updated room after task completion. </returns>
    Task<IRoom> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken)
        where TMessage : IRoom;

    /// <summary>
    /// Adds or updates many rooms based on the data provided in the message issued from the bus.
    /// Data from the message can be one message only or might be stored in an array.
    /// </summary>
    /// <param name="message"> The source rooms message. </param>
    /// <param name="cancellationToken"></param>
    /// <typeparam name="TMessage"> The message type, must be an implementation of <see cref="IDataMessage{TData}"/> with <see cref="TData"/> being an implementation of <see cref="IRoom"/>. </typeparam>
    /// <typeparam name="TData"> The message's data type, must be an implementation of <see cref="IRoom"/>. </typeparam>
    /// <returns>
    /// An awaitable task which holds the list of added or updated rooms after task completion.
    /// </returns>
    Task<(IEnumerable<IRoom> Added, IEnumerable<IRoom> Updated)> AddOrUpdateRangeAsync<TMessage, TData>(
        TMessage message,
        CancellationToken cancellationToken)
        where TMessage : IDataMessage<TData>
        where TData: IRoom;

    /// <summary>
    /// Removes a room from the repository.
    /// </summary>
    /// <param name="id"> The room's identifier. </param>
    /// <param name="cancellationToken"></param>
    /// <returns> An awaitable task which holds the boolean value indicating if the room was successfully removed after task completion. </returns>
    Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken);

    /// <summary>
    /// Removes many rooms from the repository.
    /// </summary>
    /// <param name="ids"> The list of rooms identifiers to delete. </param>
    /// <param name="cancellationToken"></param>
    /// <returns> An awaitable task which holds the boolean value indicating if all rooms were successfully removed after task completion. </returns>
    Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken);
}
