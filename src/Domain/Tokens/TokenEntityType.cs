/*
 * The kinds of entity a token can refer to; Session, with value 0, is the only one.
 */
namespace dalrimex.Programme.Core.Domain.Tokens;

public enum TokenEntityType
{
    Session,
}
