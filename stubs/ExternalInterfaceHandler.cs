// Stand-in for the native ads, purchase and analytics layer (not the real plugin): it writes each
// request to the log and answers the requests that pass a callback. Purchases answer "false"
// (unpaid); the video checks, video shows and friend requests answer "true". Only a test's own call
// changes either answer.
using UnityEngine;

public class ExternalInterfaceHandler
{
	public delegate void RequestCallBack(eEXTERNAL_REQ_TYPE eRequestType, string strRequestedData, string result);

	static ExternalInterfaceHandler instance;

	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if (instance == null) instance = new ExternalInterfaceHandler();
			return instance;
		}
	}

	/// <summary>What purchases answer; the game never sets it.</summary>
	public string purchaseResult = "false";
	/// <summary>What CheckVideoBeforeShowing, ShowVideoAdds and AskFriends answer; the game never sets it.</summary>
	public string videoResult = "true";

	public void SendRequest(eEXTERNAL_REQ_TYPE eRequestType, string strRequestedData, RequestCallBack callBack)
	{
		Engine.Log("platform: " + eRequestType + " '" + strRequestedData + "'");
		if (callBack == null) return;
		bool purchase = eRequestType == eEXTERNAL_REQ_TYPE.InAppConsumable || eRequestType == eEXTERNAL_REQ_TYPE.InAppNonConsumable;
		callBack(eRequestType, strRequestedData, purchase ? purchaseResult : videoResult);
	}
}
