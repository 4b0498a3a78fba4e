/*
 * Keeps the stored rows of one session template entity type in step with incoming bus messages. It
 * inserts or updates single or batched messages by Id, and deletes by one Id or a list of Ids.
 * Each method looks up existing rows through the shared DbContext, then uses AutoMapper to build
 * new entities or copy message values onto tracked ones. Each method commits with one
 * SaveChangesAsync call, and both removal methods return true whether or not any row matched.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.SessionTemplates;
using dalrimex.Programme.Core.Domain.SessionTemplates.Specifications;
using System.Linq.Expressions;
using Ardalis.Specification.EntityFrameworkCore;

namespace dalrimex.Programme.Core.Bus.Replication.SessionTemplates;

/// <summary>
/// A basic implementation of <see cref="ISessionTemplateConsumerService"/> that can be extended or used to implement specific types for each entity type.
/// </summary>
/// <typeparam name="TSessionTemplate">SessionTemplate entity type. Must be a non abstract class inheriting from <see cref="ISessionTemplate" /></typeparam>
public class SessionTemplateConsumerServiceBase<TSessionTemplate> : ISessionTemplateConsumerService
    where TSessionTemplate : class, ISessionTemplate
{
    protected readonly DbContext DbContext;
    protected readonly IMapper Mapper;

    public SessionTemplateConsumerServiceBase(DbContext dbContext, IMapper mapper)
    {
        DbContext = dbContext;
        Mapper = mapper;
    }

    public virtual async Task<ISessionTemplate> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken) where TMessage : ISessionTemplate
    {
        // The interface cast lets the same variable hold either the loaded row or a newly mapped
        // entity.
        var sessionTemplate = await DbContext.Set<TSessionTemplate>().WithSpecification(new SessionTemplateByIdSpec(message.Id))
            .FirstOrDefaultAsync(cancellationToken) as ISessionTemplate;

        if (sessionTemplate == null)
        {
            sessionTemplate = Mapper.Map<TSessionTemplate>(message);
            await DbContext.AddAsync(sessionTemplate, cancellationToken);
        }
        else
        {
            // The loaded entity is tracked, so copying values onto it is enough for
            // SaveChangesAsync to write the changes.
            Mapper.Map(message, sessionTemplate);
        }

        await DbContext.SaveChangesAsync(cancellationToken);

        return sessionTemplate;
    }

    public virtual async Task<(IEnumerable<ISessionTemplate> InsertedEntities, IEnumerable<ISessionTemplate> UpdatedEntities)> AddOrUpdateRangeAsync<TMessage, TData>(TMessage message, CancellationToken cancellationToken) where TMessage : IDataMessage<TData> where TData : ISessionTemplate
    {
        // Loads every stored row whose Id appears in the batch in a single query.
        var dbEntities = await DbContext.Set<TSessionTemplate>()
            .Where(x => message.Data.Select(d => d.Id).Contains(x.Id))
            .ToListAsync(cancellationToken);

        // This is deferred, so it is re-evaluated against dbEntities each time it is enumerated.
        var entitiesToInsert = message.Data
            .Where(x => !dbEntities.Exists(y => x.Id == y.Id));

        var insertedEntities = Mapper.Map<IEnumerable<TSessionTemplate>>(entitiesToInsert).ToList();

        var updatedEntities = new List<TSessionTemplate>();

        // The remaining items are those with a stored match. For a batch with Ids A and B where
        // only B is stored, A is mapped for insert and B is updated.
        var entitiesToUpdate = message.Data.Except(entitiesToInsert);
        foreach (var entityToUpdate in entitiesToUpdate)
        {
            // First cannot miss here, because each item reaching this loop had a matching Id in
            // dbEntities.
            var item = dbEntities.First(s => s.Id == entityToUpdate.Id);
            Mapper.Map(entityToUpdate, item);
            updatedEntities.Add(item);
        }

        // One SaveChangesAsync commits the new rows together with the updates.
        await DbContext.AddRangeAsync(insertedEntities, cancellationToken);

        await DbContext.SaveChangesAsync(cancellationToken);

        return (insertedEntities, updatedEntities);
    }

    public virtual async Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken)
    {
        var sessionTemplate = await DbContext.Set<TSessionTemplate>().WithSpecification(new SessionTemplateByIdSpec(id))
            .FirstOrDefaultAsync(cancellationToken);

        // When no row exists, nothing is saved and the method still returns true.
        if (sessionTemplate != null)
        {
            DbContext.Remove(sessionTemplate);
            await DbContext.SaveChangesAsync(cancellationToken);
        }

        return true;
    }

    public virtual async Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken)
    {
        // Ids with no stored row are skipped; if none match, RemoveRange receives an empty list
        // and SaveChangesAsync still runs.
        var sessionTemplates =
            await DbContext.Set<TSessionTemplate>().WithSpecification(new SessionTemplateByIdSpec(ids))
            .ToListAsync(cancellationToken);

        DbContext.RemoveRange(sessionTemplates);
        await DbContext.SaveChangesAsync(cancellationToken);

        return true;
    }
}
