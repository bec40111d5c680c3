/*
 * Lists the request kinds for the native plugin and passes them on. SendRequest sends the
 * request's enum name and an id to NativePlugin, and when a status comes back it calls the
 * caller's callback with the original type and id. Instance creates its own object the first time
 * it is read.
 */
using UnityEngine;

public enum eEXTERNAL_REQ_TYPE
{
	Initialize ,
	Show_Banner_Top_Ads ,
	Show_Banner_Bottom_Ads ,
	Hide_Banner_Ads ,
	Show_FullScreen_Ads ,
	RateApplication ,
	Send_Score ,
	Show_Score ,
	InAppNonConsumable ,
	ApplicationQuit
}

public enum eEXTERNAL_BackGround_FullAds
{
	Activate , Deactivate
}

/// <summary>
/// Passes requests to the phone's native plugin and hands its answer to the caller's callback.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour
{
	public delegate void RequestCallBack(eEXTERNAL_REQ_TYPE pReqType , string pRequestedId , string pReceivedStatus);
	
	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds;
	
	private static ExternalInterfaceHandler mInstance = null;
	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if(mInstance == null)
			{
				// Created on first use, so no scene object is needed.
				mInstance = new GameObject("ExternalInterfaceHandler").AddComponent<ExternalInterfaceHandler>();
			}
			return mInstance;
		}
	}
	
	public void SendRequest (eEXTERNAL_REQ_TYPE pReqType , string pRequestedId , RequestCallBack pCallBack)
	{
		// The plugin gets the enum name as text, e.g. "Send_Score".
		NativePlugin.SendRequest(pReqType.ToString() , pRequestedId , delegate(string pStatus)
		{
			// A null callback is allowed; the answer is then dropped.
			if(pCallBack != null)
			{
				pCallBack(pReqType , pRequestedId , pStatus);
			}
		});
	}
}
