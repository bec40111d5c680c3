/*
 * Relays string messages to code inside the game: each lowercase public method raises the event of
 * the same name with the string it was given.
 */
using UnityEngine;
using System;

/// <summary>
/// Represents the class which receives data from connection plugin 
/// and invokes corresponding event based actions.
/// </summary>
public class CashplayAdapter : MonoBehaviour {
	
	/// <summary>
	/// Only the matching lowercase method below raises each event, since a C# event can be raised
	/// only from inside its class.
	/// </summary>
	public event System.Action<String> OnGameCreated;
	public event System.Action<String> OnGameJoined;
	public event System.Action<String> OnGameStarted;
	public event System.Action<String> OnGameFinished;
    public event System.Action<String> OnGameResult;
    public event System.Action<String> OnCanceled;
    public event System.Action<String> OnError;

    /// <summary>
    /// The null check makes a message with no subscribers a no-op instead of a
    /// NullReferenceException; every method below follows the same pattern.
    /// </summary>
    public void onGameCreated(String statusString) {
        if(OnGameCreated != null){
            OnGameCreated(statusString);
        }
    }

    public void onGameJoined(String statusString) {
        if(OnGameJoined != null){
            OnGameJoined(statusString);
        }
    }

    public void onGameStarted(String statusString) {
        if(OnGameStarted != null){
            OnGameStarted(statusString);
        }
    }

    public void onGameFinished(String statusString) {
        if(OnGameFinished != null){
            OnGameFinished(statusString);
        }
    }

    public void onGameResult(String statusString) {
        if(OnGameResult != null){
            OnGameResult(statusString);
        }
    }

    public void onCanceled(String statusString) {
        if(OnCanceled != null){
            OnCanceled(statusString);
        }
    }

    public void onError(String statusString) {
        if(OnError != null){
            OnError(statusString);
        }
    }
}
