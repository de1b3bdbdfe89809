public class MapManager
{
	// 1-based: map N is GetMapByIndex(N-1) and the scene at build index N.
	public int curMapIndex=1;

	MapR[] maps={new MapR(1,0,true),new MapR(2,0,true),new MapR(3,1000,false),new MapR(4,2000,false),new MapR(5,3000,false)};

	public void SetCurMapIndex(int index)
	{
		curMapIndex=index;
	}

	public MapR GetMapByIndex(int i)
	{
		return maps[i];
	}
}
