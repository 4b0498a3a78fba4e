/*
 * Checks that several contract types survive a trip through MassTransit's test harness. Each
 * message is published and then read back as its consumer received it, and the copy is compared
 * with the original. The Received consumers do no work; they only give each message type an
 * endpoint. A message that no consumer receives would fail the test at the timeout.
 */
using dalrimex.Programme.Core.Bus.Replication.Chairs;
using dalrimex.Programme.Core.Bus.Replication.Sessions;
using dalrimex.Programme.Core.Bus.Saga.Rooms;
using dalrimex.Programme.Core.Bus.Saga.Sessions;
using dalrimex.Programme.Core.Domain.Activities;
using dalrimex.Programme.Core.Tests.Support;
using MassTransit;
using MassTransit.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace dalrimex.Programme.Core.Tests;

public sealed class ContractsTests
{
    [Fact]
    public async Task Message_records_cross_the_bus_intact()
    {
        await using var provider = new ServiceCollection()
            .AddMassTransitTestHarness(x =>
            {
                // Both the test timeout and the inactivity timeout are one minute.
                x.SetTestTimeouts(TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(1));
                x.AddConsumer<Received<ChairEvent.Created>>();
                x.AddConsumer<Received<SessionEvent.TagsUpdated>>();
                x.AddConsumer<Received<SessionLogosReplicationRequested>>();
                x.AddConsumer<Received<SessionGetAll.Command>>();
                x.AddConsumer<Received<RoomGetAll.Response>>();
                x.AddConsumer<Received<ProgrammeIsUp>>();
            })
            .BuildServiceProvider(true);
        var harness = provider.GetRequiredService<ITestHarness>();
        await harness.Start();

        // Every member of this record is a scalar or a string, so record equality can compare the
        // whole message at once.
        var chair = new ChairEvent.Created
        {
            Id = Guid.NewGuid(), ParticipantId = Guid.NewGuid(), SessionId = Guid.NewGuid(), EventId = Case.EventId,
            Key = "chair-1", Order = 2, InvitationStatus = ActivityInvitationStatus.WaitingForAnswer,
            ConflictOfInterestAnswer = true, GroupName = "Board", CreatedAt = Audited.Now, LastModifiedBy = "editor",
        };
        Assert.Equal(chair, await CrossesBus(harness, chair));

        var tags = new SessionEvent.TagsUpdated { Id = Guid.NewGuid(), AssociatedTagIds = [Guid.NewGuid()], DissociatedTagIds = [Guid.NewGuid()] };
        // Compared member by member, and Assert.Equal checks the id lists item by item.
        var tagsReceived = await CrossesBus(harness, tags);
        Assert.Equal(tags.Id, tagsReceived.Id);
        Assert.Equal(tags.AssociatedTagIds, tagsReceived.AssociatedTagIds);
        Assert.Equal(tags.DissociatedTagIds, tagsReceived.DissociatedTagIds);

        // The initializer adds one key-value pair to the dictionary the record already holds, and
        // the round trip is checked by comparing keys and values.
        var logos = new SessionLogosReplicationRequested { ClientId = Guid.NewGuid(), SessionIdsReplicatedByIdsSource = { [Guid.NewGuid()] = Guid.NewGuid() } };
        Assert.Equal(logos.SessionIdsReplicatedByIdsSource, (await CrossesBus(harness, logos)).SessionIdsReplicatedByIdsSource);

        var command = new SessionGetAll.Command { EventId = Case.EventId, Since = Audited.Now };
        Assert.Equal(command, await CrossesBus(harness, command));

        var rooms = new RoomGetAll.Response { Data = [new RoomGetAll.Data { Id = Guid.NewGuid(), Name = "Hall A", Capacity = 300, Key = "hall-a" }] };
        // Only Data is compared, and Assert.Equal checks its items one by one.
        Assert.Equal(rooms.Data, (await CrossesBus(harness, rooms)).Data);

        // Nothing in the message is checked, but CrossesBus still needs it to be delivered and to
        // come back as a different object.
        await CrossesBus(harness, new ProgrammeIsUp());
    }

    /// <summary>
    /// Publishes the message and returns it as its consumer received it: a copy read back from the
    /// transport, not the object sent.
    /// </summary>
    private static async Task<T> CrossesBus<T>(ITestHarness harness, T message) where T : class
    {
        var received = (T)(await harness.Consume(message)).MessageObject;
        // A different instance shows the message was copied through the transport, so the equality
        // checks test the contract itself and not the same reference.
        Assert.NotSame(message, received);
        return received;
    }

    private sealed class Received<T> : IConsumer<T> where T : class
    {
        public Task Consume(ConsumeContext<T> context) => Task.CompletedTask;
    }
}
