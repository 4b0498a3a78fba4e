namespace dalrimex.Programme.Core.Bus.Saga;

public static partial class RoomGetAll
{
}
