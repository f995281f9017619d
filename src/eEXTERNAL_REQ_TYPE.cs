using UnityEngine;


	/// <summary>
	/// Kinds of requests sent to the native platform layer, grouped by purchase, ads, analytics and
	/// miscellaneous calls.
	/// </summary>
	public enum eEXTERNAL_REQ_TYPE
	{
		//For InApp Purchase
		InAppConsumable,
		InAppNonConsumable,
		//For AdSupported
		Show_Banner_Top_Ads,
		Show_Banner_Bottom_Ads,
		Show_FullScreen_Ads,
		Hide_Banner_Ads,
		//For Flurry
		Send_Flurry,	
		RateApplication,//Misc Calls
		RateFromMenuPage,
		MoreGames,
		CheckNetConnection,	
		AirDropSharing,
		GoogleAnalytics,
		CheckVideoBeforeShowing,
		AskFriends,
		ShowVideoAdds,
		ApplicationQuit
	}	
