/*
 * Declares the programme's is-up command, adding no members to IsUpCommand.
 */
using dalrimex.Bus.Saga.Contracts;

namespace dalrimex.Programme.Core;

public record ProgrammeIsUp : IsUpCommand;
