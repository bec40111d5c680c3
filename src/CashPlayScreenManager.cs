using UnityEngine;
using Cashplay;

public class CashPlayScreenManager : ScreenManager {

    private static CashPlayScreenManager mInstance = null;
    public static CashPlayScreenManager Instance
    {
        get { return mInstance; }
    }

    /// <summary>
    /// Instance stays null until this Start runs, so callers reaching it earlier get null.
    /// </summary>
    void Start()
    {
        //if does not exist assign instance here
        mInstance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Loads the GameCashPlayItemsManager screen.
    /// </summary>
    public void loadCashPlayPopUp()
    {
        //*******pause the game......so that user do not do anything while entring entry fee...
        GameDirector.Instance.pauseTheGame ();
		LoadScreen("GameCashPlayItemsManager");
    }
    /********* Back Key implementation ************/
    public void backSelected()
    {
        Debug.Log ("Sample PopUpManager selected");


        // The back key is passed to the current items manager as a selected GUIItem on a new
        // object named "backKeySelected".
        GameObject _newObj = new GameObject();
        GUIItem item = _newObj.AddComponent<GUIItem>();
        _newObj.name = "backKeySelected";

        mcurGUIItemsManager.OnSelectedEvent(item);
        Destroy(_newObj);
    }
/*********************** Back Key implementation *******/

}
