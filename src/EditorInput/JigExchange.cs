namespace LanlaZa.EditorInput
{
	/// <summary>
	/// Hands an EntityJig and its entity to the native jig that drives them during a drag.
	/// </summary>
	internal static unsafe class JigExchange
	{
		internal static IcEdJig* CreateJig(OdDbEntity* entity, EntityJig jig)
		{
			return (IcEdJig*)Module1.CreateEntityJig(entity, jig);
		}
	}
}
