// Stand-in for Game Center (not the real plugin): it writes each request to the log.
using UnityEngine;

public class GameCentreHandler
{
	public delegate void GameCentreCallBack(eGAMECENTER_RETURN_TYPE eReturnType, string result);

	static GameCentreHandler instance;

	public static GameCentreHandler Instance
	{
		get
		{
			if (instance == null) instance = new GameCentreHandler();
			return instance;
		}
	}

	public void SendGCRequest(eGAMECENTER_REQ_TYPE eRequestType, string strId, GameCentreCallBack callBack, int score)
	{
		Engine.Log("game center: " + eRequestType + " '" + strId + "' " + score);
	}
}
