/*
 * Client-side description of one map. It holds ids and the file name, display options, PK and
 * mount rules, lists of connections, safe areas and mini-map NPCs, and the ghosts currently known
 * on the map. IsInSafeArea tests a tile against the safe-area list.
 */
using System.Collections.Generic;


namespace InterMsg
{
public class InterMap 
{
public string mLastMap_ID;
public string mMapFile;
public int mWeather = -1;
public int mMiniMapID;
public string mMap_ID = "";
public int mMaskType = 0;
public string mName;

public List<object> mConn;
public List<InterMapSafeArea> mSafeArea;
public List<InterMapMiniNpc> mMiniNpc;
public bool mRunMonster = false;
public bool mRunPlayer = false;
public int mOptionPKProhibit = 0;
public int mOptionPKAllow = 0;
public int mOptionAutoAlive = 0;
public int mNotmount = 0;

/// <summary>
/// mGhosts is keyed by string and mMiniGhosts by an untyped object. Both start empty, unlike the
/// list fields above, which are null until assigned.
/// </summary>
public Dictionary<string, InterGhost> mGhosts = new Dictionary<string, InterGhost> ();
public Dictionary<object , InterGhost> mMiniGhosts = new Dictionary<object , InterGhost> ();

public InterMap()
{
	mMiniMapID = -1;
}
/// <summary>
/// Returns true when (x, y) lies within Manhattan distance mSize of any area's centre, boundary
/// included; with a null list it returns false. Example: an area at (10,10) with size 3 contains
/// (12,11), at distance 3, but not (13,11), at distance 4.
/// </summary>
public bool IsInSafeArea(int x,int y)
{
	if(mSafeArea != null)
	{
		// The lock serializes only against other code that locks the same list instance.
		lock(mSafeArea){
		for(int i=0;i<mSafeArea.Count;i++)
		{
			InterMapSafeArea area = mSafeArea[i];
			if(System.Math.Abs(area.mX-x)+System.Math.Abs(area.mY-y) <= area.mSize)
			{
				return true;
			}
		}
		}
	}
	return false;
}
}
}
