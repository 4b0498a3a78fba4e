using AutoMapper;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.Programme.Core.Tests.Support;
using MassTransit.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace dalrimex.Programme.Core.Tests;

public sealed class SagaTests(Database database) : IClassFixture<Database>
{
    /// <summary>
    /// Each get-all activity upserts the response's list (one row stored already, one new), then the
    /// saga goes on to its next state.
    /// </summary>
    [Fact]
    public async Task Full_list_responses_are_upserted_and_the_saga_goes_on()
    {
        await using var provider = await BusHost.Start(database);
        var harness = provider.GetRequiredService<ITestHarness>();
        var mapper = provider.GetRequiredService<IMapper>();
        foreach (var entity in Case.All)
        {
            var (stored, added) = (Guid.NewGuid(), Guid.NewGuid());
            await Seed(entity, [stored]);

            await Runs(harness, entity.Response(mapper, "synced", stored, added));

            Assert.Equal(new[] { $"{stored}:synced", $"{added}:synced" }.Order(),
                await entity.Stored(database, stored, added));
        }
    }

    /// <summary>
    /// Each get-all-ids activity deletes exactly the stored rows whose ids the response lacks (an id
    /// that is not stored changes nothing), and an empty list deletes them all; a response that names
    /// its event leaves the rows of other events. The saga goes on.
    /// </summary>
    [Fact]
    public async Task Id_list_responses_prune_the_rows_they_lack_and_the_saga_goes_on()
    {
        await using var provider = await BusHost.Start(database);
        var harness = provider.GetRequiredService<ITestHarness>();
        foreach (var entity in Case.All)
        {
            var (kept, dropped, alsoDropped, otherEvent) = (Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
            await Seed(entity, [kept, dropped, alsoDropped]);
            await Seed(entity, [otherEvent], eventId: Guid.NewGuid());
            string[] others = entity.Scoped ? [$"{otherEvent}:seeded"] : [];

            await Runs(harness, entity.IdsResponse(kept, Guid.NewGuid()));
            Assert.Equal(others.Append($"{kept}:seeded").Order(), await entity.Stored(database));

            await Runs(harness, entity.IdsResponse());
            Assert.Equal(others, await entity.Stored(database));
        }
    }

    private static async Task Runs(ITestHarness harness, object response)
    {
        var saga = Guid.NewGuid();
        await harness.Consume(response, saga);
        Assert.NotNull(await harness.GetSagaStateMachineHarness<SyncStateMachine, SagaState>().Exists(saga, m => m.Synced));
    }

    private async Task Seed(Case entity, Guid[] ids, Guid? eventId = null)
    {
        await using var context = database.Context();
        var rows = ids.Select(id => entity.Sample(id, "seeded")).ToList();
        if (eventId != null)
        {
            rows.ForEach(row => row.GetType().GetProperty("EventId")!.SetValue(row, eventId));
        }

        context.AddRange(rows);
        await context.SaveChangesAsync();
    }
}
