using UnityEngine;

/// <summary>
/// Calls back with the given object as soon as it runs.
/// </summary>
public class CCallFuncWithObj : CAction
{
	public delegate void CallBackWithObj(GameObject obj);
	
	CallBackWithObj m_CallBack;
	GameObject m_Object;
	
	public void actionWithCallBack(CallBackWithObj callBack, GameObject obj)
	{
		m_CallBack = callBack;
		m_Object = obj;
	}
	
	public override void runAction()
	{
		m_eState = ActionState.ActionRun;
		m_CallBack(m_Object);
		m_eState = ActionState.ActionComplete;
	}
}
