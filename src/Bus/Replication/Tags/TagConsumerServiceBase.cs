/*
 * Replicates tag entities into an EF Core context from bus messages. Each write method looks tags
 * up by id, then either maps the message onto a new TTag and adds it, or maps it onto the stored
 * entity. It then saves once per call. TTag fixes which entity set is queried, while messages only
 * need to implement ITag.
 */
using Ardalis.Specification.EntityFrameworkCore;
using AutoMapper;
using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.Tags;
using dalrimex.Programme.Core.Domain.Tags.Specifications;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace dalrimex.Programme.Core.Bus.Replication.Tags;

/// <summary>
/// A base service to consume messages related to the tags.
/// </summary>
/// <typeparam name="TTag">The entity type to work with.</typeparam>
public class TagConsumerServiceBase<TTag>(DbContext dbContext, IMapper mapper) : ITagConsumerService
    where TTag : class, ITag
{
    protected readonly DbContext DbContext = dbContext;

    protected readonly IMapper Mapper = mapper;

    /// <inheritdoc />
    public virtual async Task<ITag> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken)
        where TMessage : ITag
    {
        // TagByIdSpec narrows the set to the message's id, and a null result means the tag is new.
        var dbEntity = await DbContext.Set<TTag>().WithSpecification(new TagByIdSpec(message.Id)).FirstOrDefaultAsync(cancellationToken);
        ITag? entity;

        if (dbEntity is null)
        {
            entity = Mapper.Map<TTag>(message);
            await DbContext.AddAsync(entity, cancellationToken);
        }

        else
        {
            entity = dbEntity;
            // Mapping onto the tracked instance lets change tracking write the changed fields on
            // save.
            Mapper.Map(message, entity);
        }
        
        await DbContext.SaveChangesAsync(cancellationToken);
        return entity;
    }

    /// <inheritdoc />
    public virtual async Task<(IEnumerable<ITag> Added, IEnumerable<ITag> Updated)> AddOrUpdateRangeAsync<TMessage, TData>(
        TMessage message, CancellationToken cancellationToken)
        where TMessage : IDataMessage<TData>
        where TData : ITag
    {
        // One query loads every stored tag whose id appears anywhere in the message data.
        var dbEntities = await DbContext.Set<TTag>()
            .Where(x => message.Data.Select(x => x.Id).Contains(x.Id)).ToListAsync(cancellationToken);

        // These are the message items with no stored row; this deferred query is re-evaluated on
        // each enumeration against dbEntities.
        var entitiesToAdd = message.Data.Where(x => !dbEntities.Exists(y => x.Id == y.Id));

        var entities = Mapper.Map<IEnumerable<TTag>>(entitiesToAdd);

        var entitiesToUpdate = new List<TTag>();

        // Items left after Except have a stored match, so First finds one; Except also drops
        // duplicate items.
        foreach (var entityToUpdate in message.Data.Except(entitiesToAdd))
        {
            var entity = dbEntities.First(s => s.Id == entityToUpdate.Id);

            Mapper.Map(entityToUpdate, entity);
            entitiesToUpdate.Add(entity);
        }

        await DbContext.AddRangeAsync(entities, cancellationToken);
        await DbContext.SaveChangesAsync(cancellationToken);
        return (entities, entitiesToUpdate);
    }

    /// <inheritdoc />
    public virtual async Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken)
    {
        var dbEntity = await DbContext.Set<TTag>().WithSpecification(new TagByIdSpec(id)).FirstOrDefaultAsync(cancellationToken);
        if (dbEntity is not null)
        {
            DbContext.Remove(dbEntity);
            await DbContext.SaveChangesAsync(cancellationToken);
        }

        // Returns true even when no row existed, so a missing id counts as success.
        return true;
    }

    /// <inheritdoc />
    public virtual async Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken)
    {
        // Ids with no stored row are skipped, and an empty result still saves and returns true.
        var dbEntities = await DbContext.Set<TTag>().WithSpecification(new TagByIdSpec(ids)).ToListAsync(cancellationToken);
        DbContext.RemoveRange(dbEntities);
        await DbContext.SaveChangesAsync(cancellationToken);
        return true;
    }
}
