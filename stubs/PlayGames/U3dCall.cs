// Stand-in for the Play Games bridge: it writes a line naming the achievement, unlocking nothing.
using UnityEngine;

public static class U3dCall
{
	public static void unlockAchievement (string id)
	{
		Debug.Log ("[playgames] unlockAchievement " + id);
	}
}
