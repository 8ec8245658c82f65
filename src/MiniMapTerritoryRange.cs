//领地范围
public class MiniMapTerritoryRange
{
		/// <summary>
		/// Holds no state, and constructing or disposing it has no effect.
		/// </summary>
		public MiniMapTerritoryRange ()
		{
		}

		public void Dispose ()
		{
		}
}
