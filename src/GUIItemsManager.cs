/*
 * The base of every screen, with a small state machine. Subclasses call Init to collect their
 * buttons and settle at once. Setting the state to Exiting runs the exit hooks, marks the screen
 * Exited and calls onExitCompleteCallBack, which ScreenManager points at its own clean-up.
 * DisableAllButtons and EnableAllButtons switch all the collected buttons together.
 */
using UnityEngine;

public enum eGUI_ITEMS_MANAGER_STATE
{
	Entering , Settled , Exiting , Exited
}

/// <summary>
/// Base of a screen: receives its buttons' touches. Screens have no entry or exit animation, so
/// entering settles at once and exiting completes at once.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	public ScreenManager _screenManager;
	public CCallFunc.CallBack onExitCompleteCallBack;
	protected eGUI_ITEMS_MANAGER_STATE meState;
	private GUIItemButton[] mArrButtons;
	
	#region State Methods
	public eGUI_ITEMS_MANAGER_STATE State
	{
		get { return meState; }
		set
		{
			meState = value;
			// Only Settled and Exiting trigger hooks; Entering and Exited are only stored.
			if(value == eGUI_ITEMS_MANAGER_STATE.Settled)
			{
				ManagerEntered();
			}
			else if(value == eGUI_ITEMS_MANAGER_STATE.Exiting)
			{
				OnExitAnimationCompleted();
				ManagerExited();
				// The state is set to Exited before the callback runs, so the callback sees a
				// finished screen.
				meState = eGUI_ITEMS_MANAGER_STATE.Exited;
				if(onExitCompleteCallBack != null)
				{
					onExitCompleteCallBack();
				}
			}
		}
	}
	
	protected void Init ()
	{
		// Inactive children are included. The array is filled once, so buttons added later are not
		// switched by the button methods.
		mArrButtons = GetComponentsInChildren<GUIItemButton>(true);
		meState = eGUI_ITEMS_MANAGER_STATE.Entering;
		State = eGUI_ITEMS_MANAGER_STATE.Settled;
	}
	#endregion
	
	#region Event Methods
	public virtual void OnSelectedEvent (GUIItem item)
	{
	}
	
	protected virtual void ManagerEntered ()
	{
	}
	
	protected virtual void ManagerExited ()
	{
	}
	
	public virtual void OnExitAnimationCompleted ()
	{
	}
	#endregion
	
	#region Button Methods
	public void DisableAllButtons ()
	{
		setButtonsResponding(false);
	}
	
	public void EnableAllButtons ()
	{
		setButtonsResponding(true);
	}
	
	private void setButtonsResponding (bool pResponding)
	{
		// Before Init the array is null, and these calls do nothing.
		if(mArrButtons == null)
		{
			return;
		}
		foreach(GUIItemButton lButton in mArrButtons)
		{
			lButton.setResponding(pResponding);
		}
	}
	#endregion
}
