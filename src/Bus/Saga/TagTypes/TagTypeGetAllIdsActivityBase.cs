using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.Programme.Core.Domain.TagTypes;
using MassTransit;
using Microsoft.EntityFrameworkCore;

namespace dalrimex.Programme.Core.Bus.Saga.TagTypes;

/// <summary>
/// Contains the activity base to handle the response type with all ids.
/// </summary>
/// <typeparam name="TTagType">The tag type for the ids.</typeparam>
public class TagTypeGetAllIdsActivityBase<TTagType> : ActivityBase<SagaState, TagTypeGetAll.IdsResponse>
    where TTagType : class, ITagType
{
    #region Fields

    private readonly DbContext _dbContext;

    #endregion

    #region Constructors

    // TagTypeGetAllIdsActivityBase
    /// <summary>
    /// Constructor for the get all ids activity base for tag type.
    /// </summary>
    /// <param name="dbContext">The database context to use for deletion.</param>
    public TagTypeGetAllIdsActivityBase(DbContext dbContext)
    {
        _dbContext = dbContext;
    }

    #endregion

    // Execute
    public override async Task Execute(BehaviorContext<SagaState, TagTypeGetAll.IdsResponse> context, IBehavior<SagaState, TagTypeGetAll.IdsResponse> next)
    {
        // Only the ids are read, without tracking, so loading them does not attach entities to the
        // context.
        var dbIds = await _dbContext.Set<TTagType>().AsNoTracking().Select(x => x.Id).ToListAsync(context.CancellationToken);

        // Rows whose id is stored locally but missing from the reply are selected. For example,
        // stored ids A, B, C against a reply of A, C remove only B. If the reply holds no ids,
        // every tag type goes.
        var entitiesToRemove = _dbContext.Set<TTagType>().Where(x => dbIds.Except(context.Message.Data).Contains(x.Id));

        _dbContext.RemoveRange(entitiesToRemove);

        // Deletions are saved before the saga continues, so the next activity sees the local set
        // already trimmed to the reply.
        await _dbContext.SaveChangesAsync(context.CancellationToken);

        await base.Execute(context, next);
    }
}
