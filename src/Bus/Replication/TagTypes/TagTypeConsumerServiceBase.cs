/*
 * Replicates tag type records from bus messages into the database, adding, updating or removing
 * entities of type TTagType through an EF Core DbContext. Each method looks up existing rows by
 * id, maps message data onto new or tracked entities with AutoMapper, and then persists with a
 * single SaveChangesAsync call.
 */
using Ardalis.Specification.EntityFrameworkCore;
using AutoMapper;
using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.TagTypes;
using Microsoft.EntityFrameworkCore;

namespace dalrimex.Programme.Core.Bus.Replication.TagTypes;

public class TagTypeConsumerServiceBase<TTagType>(DbContext dbContext, IMapper mapper) : ITagTypeConsumerService
    where TTagType : class, ITagType
{
    protected readonly DbContext DbContext = dbContext;
    protected readonly IMapper Mapper = mapper;

    public virtual async Task<ITagType> AddOrUpdateAsync<TMessage>(TMessage message,
        CancellationToken cancellationToken)
        where TMessage : ITagType
    {
        var entity = await DbContext
            .Set<TTagType>()
            .WithSpecification(new Domain.TagTypes.Specifications.TagTypeByIdSpec(message.Id))
            .FirstOrDefaultAsync(cancellationToken);
        // With no matching row, a new entity is mapped and added. Otherwise the message is mapped
        // onto the tracked entity, so change tracking picks up the changed values.
        if (entity == null)
        {
            entity = Mapper.Map<TTagType>(message);
            await DbContext.AddAsync(entity, cancellationToken);
        }
        else
        {
            Mapper.Map(message, entity);
        }

        await DbContext.SaveChangesAsync(cancellationToken);
        return entity;
    }
    public virtual async Task<(IEnumerable<ITagType> Added, IEnumerable<ITagType> Updated)> AddOrUpdateRangeAsync<TMessage, TData>(
        TMessage message, CancellationToken cancellationToken)
        where TMessage : IDataMessage<TData>
        where TData : ITagType
    {
        // A single query loads every existing row whose id appears in the message data.
        var dbEntities = await DbContext
            .Set<TTagType>()
            .Where(x => message.Data.Select(x => x.Id).Contains(x.Id))
            .ToListAsync(cancellationToken);
        // For example, with data ids A, B and C and only B stored, A and C are added and B is
        // updated.
        var toAdd = message.Data.Where(x => !dbEntities.Exists(y => x.Id == y.Id));
        var newEntities = Mapper.Map<IEnumerable<TTagType>>(toAdd);
        var updatedEntities = new List<TTagType>();
        foreach (var entityToUpdate in message.Data.Except(toAdd))
        {
            // First cannot fail here, because every item outside toAdd has a matching id in
            // dbEntities.
            var entity = dbEntities.First(s => s.Id == entityToUpdate.Id);
            Mapper.Map(entityToUpdate, entity);
            updatedEntities.Add(entity);
        }
        await DbContext.AddRangeAsync(newEntities, cancellationToken);
        await DbContext.SaveChangesAsync(cancellationToken);
        return (newEntities, updatedEntities);
    }

    public virtual async Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken)
    {
        var entity = await DbContext
            .Set<TTagType>()
            .WithSpecification(new Domain.TagTypes.Specifications.TagTypeByIdSpec(id))
            .FirstOrDefaultAsync(cancellationToken);
        if (entity != null)
        {
            DbContext.Remove(entity);
            await DbContext.SaveChangesAsync(cancellationToken);
        }

        // Returns true even when no row was found, so a missing id counts as already removed.
        return true;
    }

    public virtual async Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken)
    {
        var entities = await DbContext
                    .Set<TTagType>()
                    .WithSpecification(new Domain.TagTypes.Specifications.TagTypeByIdSpec(ids))
            .ToListAsync(cancellationToken);
        // An empty match still saves and returns true.
        DbContext.RemoveRange(entities);
        await DbContext.SaveChangesAsync(cancellationToken);
        return true;
    }
}
