using UnityEngine;

public class CommonData
{
	/// <summary>
	/// Stops every action on the object at once and destroys them.
	/// </summary>
	public static void removeAllActionsFrom (GameObject pObject)
	{
		foreach(CAction lAction in pObject.GetComponents<CAction>())
		{
			lAction.stopAction();
			Object.Destroy(lAction);
		}
	}
}
