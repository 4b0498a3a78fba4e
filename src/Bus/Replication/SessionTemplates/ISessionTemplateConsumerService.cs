using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.SessionTemplates;

namespace dalrimex.Programme.Core.Bus.Replication.SessionTemplates;

/// <summary>
/// Interface describing a service which performs adding or update and removal operations
/// of session templates issued from the contract's messages consumed in the bus.
/// </summary>
public interface ISessionTemplateConsumerService
{
    /// <summary>
    /// Adds or updates a session template based on the message's provided data.
    /// </summary>
    /// <param name="message"> The source session template message. </param>
    /// <param name="cancellationToken"></param>
    /// <typeparam name="TMessage"> The message type, must be an implementation of <see cref="ISessionTemplate"/>. </typeparam>
    /// <returns> An awaitable task which holds the added or updated session template after task completion. </returns>
    Task<ISessionTemplate> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken)
        where TMessage : ISessionTemplate;

    /// <summary>
    /// Adds or updates many session templates based on the data provided in the message issued from the bus.
    /// </summary>
    /// <param name="message"> The source session templates message. </param>
    /// <param name="cancellationToken"></param>
    /// <typeparam name="TMessage"> The message type, must be an implementation of <see cref="IDataMessage{TData}"/> with <see cref="TData"/> being an implementation of <see cref="ISessionTemplate"/>. </typeparam>
    /// <typeparam name="TData"> The message's data type, must be an implementation of <see cref="ISessionTemplate"/>. </typeparam>
    /// <returns>
    /// An awaitable task which holds the inserted and the updated session templates after task completion.
    /// </returns>
    Task<(IEnumerable<ISessionTemplate> InsertedEntities, IEnumerable<ISessionTemplate> UpdatedEntities)> AddOrUpdateRangeAsync<TMessage, TData>(
        TMessage message,
        CancellationToken cancellationToken)
        where TMessage : IDataMessage<TData>
        where TData : ISessionTemplate;

    /// <summary>
    /// Removes a session template from the repository.
    /// </summary>
    /// <param name="id"> The session template's identifier. </param>
    /// <param name="cancellationToken"></param>
    /// <returns> An awaitable task which holds the boolean value indicating if the session template was successfully removed after task completion. </returns>
    Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken);

    /// <summary>
    /// Removes many session templates from the repository.
    /// </summary>
    /// <param name="ids"> The list of session templates identifiers to delete. </param>
    /// <param name="cancellationToken"></param>
    /// <returns> An awaitable task which holds the boolean value indicating if all session templates were successfully removed after task completion. </returns>
    Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken);
}
