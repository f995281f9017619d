using UnityEngine;

/// <summary>
/// Runs its actions one after another: each starts once the one before it is complete.
/// </summary>
public class CSequence : CAction
{
	CAction[] m_Actions;
	int m_iCurrent;
	
	public void actionWithActions(params CAction[] actions)
	{
		m_Actions = actions;
	}
	
	public override void runAction()
	{
		m_iCurrent = 0;
		m_eState = ActionState.ActionRun;
		m_Actions[0].runAction();
	}
	
	void Update()
	{
		if(m_eState != ActionState.ActionRun)
		{
			return;
		}
		while(m_Actions[m_iCurrent].m_eState == ActionState.ActionComplete)
		{
			m_iCurrent++;
			if(m_iCurrent == m_Actions.Length)
			{
				m_eState = ActionState.ActionComplete;
				return;
			}
			m_Actions[m_iCurrent].runAction();
		}
	}
}
