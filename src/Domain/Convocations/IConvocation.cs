using dalrimex.Programme.Core.Domain.Activities;

namespace dalrimex.Programme.Core.Domain.Convocations;

/// <summary>
/// Represents a participant convoked to a session of the scientific programme.
/// Unlike chairs and speakers, a convocation goes through no invitation process.
/// </summary>
public interface IConvocation : IActivity
{
}
