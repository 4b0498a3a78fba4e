/*
 * Stores replicated presentation messages in an Entity Framework set of TPresentation, matched by
 * Id. Single and batch upserts look up existing rows, use AutoMapper to build new entities from
 * unseen messages and to copy other messages onto the loaded entities, then save. Removals delete
 * whatever matching rows exist. Each public method finishes with its own SaveChangesAsync on the
 * shared context.
 */
using AutoMapper;
using Ardalis.Specification.EntityFrameworkCore;
using dalrimex.Bus.Contracts;
using dalrimex.Programme.Core.Domain.Presentations;
using dalrimex.Programme.Core.Domain.Presentations.Specifications;
using Microsoft.EntityFrameworkCore;

namespace dalrimex.Programme.Core.Bus.Replication.Presentations
{
    public class PresentationConsumerServiceBase<TPresentation> :
        IPresentationConsumerService where TPresentation : class, IPresentation
    {
        protected readonly DbContext DbContext;
        protected readonly IMapper Mapper;

        public PresentationConsumerServiceBase(DbContext dbContext, IMapper mapper)
        {
            DbContext = dbContext;
            Mapper = mapper;
        }

        /// <summary>
        /// Upserts one message: with no row for message.Id it maps a new TPresentation and adds it,
        /// otherwise it maps the message onto the found entity. The returned entity is the one just
        /// saved.
        /// </summary>
        public virtual async Task<IPresentation> AddOrUpdateAsync<TMessage>(TMessage message,
            CancellationToken cancellationToken) where TMessage : IPresentation
        {
            var ent = await DbContext.Set<TPresentation>().WithSpecification(new PresentationByIdSpec(message.Id))
                .FirstOrDefaultAsync(cancellationToken);
            if (ent == null)
            {
                ent = Mapper.Map<TPresentation>(message);
                await DbContext.AddAsync(ent, cancellationToken);
            }
            else
            {
                Mapper.Map<TMessage, IPresentation>(message, ent);
            }

            await DbContext.SaveChangesAsync(cancellationToken);

            return ent;
        }

        public virtual async Task<(IEnumerable<IPresentation>, IEnumerable<IPresentation>)> AddOrUpdateRangeAsync
            <TMessage, TData>(TMessage message, CancellationToken cancellationToken)
            where TMessage : IDataMessage<TData> where TData : IPresentation
        {
            // A single query loads every stored row whose Id appears in the batch, so each item
            // can be sorted as new or existing.
            var dbEntities = await DbContext.Set<TPresentation>()
                .Where(x => message.Data.Select(y => y.Id).Contains(x.Id))
                .ToListAsync(cancellationToken);

            // Example: a batch with ids A, B and C where only B is stored gives new items A and C,
            // while B is mapped onto its loaded entity; the result is ([A, C], [B]).
            var newData = message.Data.Where(x => !dbEntities.Exists(y => x.Id == y.Id));
            var newEntities = Mapper.Map<IEnumerable<TPresentation>>(newData);

            var updatedEntities = new List<TPresentation>();
            // Items that are not new have a loaded row, so First finds their entity.
            foreach (var entityToUpdate in message.Data.Except(newData))
            {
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
            var ent = await DbContext.Set<TPresentation>().WithSpecification(new PresentationByIdSpec(id))
                .FirstOrDefaultAsync(cancellationToken);

            if (ent != null)
            {
                DbContext.Remove(ent);
                await DbContext.SaveChangesAsync(cancellationToken);
            }

            // Returns true whether or not a row with this id was found.
            return true;
        }

        public virtual async Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken)
        {
            var dbSet = DbContext.Set<TPresentation>();
            // Ids with no stored row are skipped, and one save deletes all the rows that were
            // found.
            var entities = await dbSet.WithSpecification(new PresentationByIdSpec(ids)).ToListAsync(cancellationToken);
            DbContext.RemoveRange(entities);

            await DbContext.SaveChangesAsync(cancellationToken);

            return true;
        }
    }
}
