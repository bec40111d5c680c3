/*
 * Cash play popup. Start sets GameDirector's PromotionPoUps flag, and GameOverItemsManager reads
 * that flag to ignore the back key. Escape or the "CashPlay_No" button restores the game-over
 * buttons and starts this manager's exit. When the exit completes, the object destroys itself and
 * clears the flag.
 */
using UnityEngine;

public class GameCashPlayItemsManager : GUIItemsManager {

	int currentButtonSelected = -1;
	// Use this for initialization
	void Start () {
		Init();
		transform.parent = _screenManager.transform.parent;
		GameDirector.Instance.PromotionPoUps = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
    	{
			GameDirector.Instance.SetActiveGameOverBtn(true);
			DestroyCurrentPopUpManager();
			Debug.Log("dc");
    	}
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		Debug.Log("aaaaaaaaa");
		// Selections are ignored unless the state is Settled, for example while entering or
		// exiting.
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			return;
		}
		base.OnSelectedEvent (item);		
		PlayAudioSounds.Instance.playSound("Button");
		DisableAllButtons();
		if(item.name == "CashPlay_No")
		{
			GameDirector.Instance.SetActiveGameOverBtn(true);
			DestroyCurrentPopUpManager();
		}
	}
	
	protected override void ManagerExited ()
	{
		base.ManagerExited ();
		switch (currentButtonSelected) {
		case 0:	
			break;
		case 1:	
			DestroyCurrentPopUpManager();
			break;
		default:
			break;
		}
		
		currentButtonSelected = -1;
	}
	
	void DestroyCurrentPopUpManager()
	{
		// Registers the callback that destroys this object and clears PromotionPoUps. Setting
		// State to Exiting then starts the exit.
		onExitCompleteCallBack = managerExitCallBack;
    	State = eGUI_ITEMS_MANAGER_STATE.Exiting;
	}
	
	void managerExitCallBack()
	{
		Destroy(gameObject);
		GameDirector.Instance.PromotionPoUps = false;
	}
}
