using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.Presentations;

namespace dalrimex.Programme.Core.Bus.Replication.Presentations;

/// <summary>
/// Interface describing a service which performs adding or update and removal operations
/// of presentations issued from the contract's messages consumed in the bus.
/// </summary>
public interface IPresentationConsumerService
{
    /// <summary>
    /// Adds or updates a presentation based on the message's provided data.
    /// </summary>
    /// <param name="message"> The source presentation message. </param>
    /// <param name="cancellationToken"></param>
    /// <typeparam name="TMessage"> The message type, must be an implementation of <see cref="IPresentation"/>. </typeparam>
    /// <returns> An awaitable task which holds the added or updated presentation after task completion. </returns>
    Task<IPresentation> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken)
        where TMessage : IPresentation;

    /// <summary>
    /// Adds or updates many presentations based on the data provided in the message issued from the bus.
    /// Data from the message can be one message only or might be stored in an array.
    /// </summary>
    /// <param name="message"> The source presentations message. </param>
    /// <param name="cancellationToken"></param>
    /// <typeparam name="TMessage"> The message type, must be an implementation of <see cref="IDataMessage{TData}"/> with <see cref="TData"/> being an implementation of <see cref="IPresentation"/>. </typeparam>
    /// <typeparam name="TData"> The message's data type, must be an implementation of <see cref="IPresentation"/>. </typeparam>
    /// <returns>
    /// An awaitable task which holds the list of added or updated presentations after task completion.
    /// </returns>
    Task<(IEnumerable<IPresentation> Added, IEnumerable<IPresentation> Updated)> AddOrUpdateRangeAsync<TMessage, TData>(
        TMessage message,
        CancellationToken cancellationToken)
        where TMessage : IDataMessage<TData>
        where TData: IPresentation;

    /// <summary>
    /// Removes a presentation from the repository.
    /// </summary>
    /// <param name="id"> The presentation's identifier. </param>
    /// <param name="cancellationToken"></param>
    /// <returns> An awaitable task which holds the boolean value indicating if the presentation was successfully removed after task completion. </returns>
    Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken);

    /// <summary>
    /// Removes many presentations from the repository.
    /// </summary>
    /// <param name="ids"> The list of presentations identifiers to delete. </param>
    /// <param name="cancellationToken"></param>
    /// <returns> An awaitable task which holds the boolean value indicating if all presentations were successfully removed after task completion. </returns>
    Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken);
}
