/// <summary>
/// The five maps. GetMapByIndex is 0-based; curMapIndex is 1-based, as the scenes' build indexes.
/// </summary>
public class MapManagerR
{
	public int curMapIndex = 1;
	private MapR[] maps = new MapR[] {
		new MapR (0, 0),
		new MapR (1, 0),
		new MapR (2, 2000),
		new MapR (3, 3000),
		new MapR (4, 5000)
	};

	public MapR GetMapByIndex (int i)
	{
		return maps [i];
	}

	public void SetCurMapIndex (int i)
	{
		curMapIndex = i;
	}
}
