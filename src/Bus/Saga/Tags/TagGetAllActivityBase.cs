using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.Programme.Core.Bus.Replication.Tags;
using dalrimex.Programme.Core.Domain.Tags;
using MassTransit;

namespace dalrimex.Programme.Core.Bus.Saga.Tags;

/// <summary>
/// Contains the activity base to handle the response type.
/// </summary>
public class TagGetAllActivityBase : ActivityBase<SagaState, TagGetAll.Response>
{
    #region Fields

    private readonly ITagConsumerService _consumerService;

    #endregion

    #region Constructors

    // TagGetAllActivityBase
    /// <summary>
    /// Constructor for the get all activity base for tag.
    /// </summary>
    /// <param name="consumerService">The tag specific consumer service.</param>
    public TagGetAllActivityBase(ITagConsumerService consumerService)
    {
        _consumerService = consumerService;
    }

    #endregion

    // Execute
    public override async Task<(IEnumerable<ITag>, IEnumerable<ITag>)> Execute(BehaviorContext<SagaState, TagGetAll.Response> context, IBehavior<SagaState, TagGetAll.Response> next)
    {
        // The reply's tags are stored before the saga moves on, so later activities already see
        // the inserted or updated rows.
        var (entitiesInserted, entitiesUpdated) = await _consumerService.AddOrUpdateRangeAsync<TagGetAll.Response, TagGetAll.Data>(context.Message, context.CancellationToken);
        
        // Passing control on only after the upsert means a failed save stops the chain before the
        // next activity runs.
        await base.Execute(context, next);

        // Inserted and updated tags are returned apart so callers can tell new rows from changed
        // ones.
        return (entitiesInserted, entitiesUpdated);
    }
}
