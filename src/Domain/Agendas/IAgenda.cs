/*
 * Describes an audited record that ties a participant to a session.
 */
using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.Programme.Core.Domain.Agendas;

public interface IAgenda
    : IAuditable
{
    Guid ParticipantId { get; set; }
    Guid SessionId { get; set; }
}
