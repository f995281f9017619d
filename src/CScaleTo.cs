using UnityEngine;

/// <summary>
/// Scales a target from its scale at runAction to the given scale over the given seconds.
/// </summary>
public class CScaleTo : CAction
{
	GameObject m_Target;
	Vector3 m_v3From;
	Vector3 m_v3To;
	float m_fDuration;
	float m_fElapsed;
	
	public void actionWith(GameObject target, Vector3 scale, float duration)
	{
		m_Target = target;
		m_v3To = scale;
		m_fDuration = duration;
	}
	
	public override void runAction()
	{
		m_v3From = m_Target.transform.localScale;
		m_fElapsed = 0f;
		m_eState = ActionState.ActionRun;
	}
	
	void Update()
	{
		if(m_eState != ActionState.ActionRun)
		{
			return;
		}
		m_fElapsed += Time.deltaTime;
		m_Target.transform.localScale = Vector3.Lerp(m_v3From, m_v3To, m_fElapsed / m_fDuration);
		// The last step lands exactly on the target scale.
		if(m_fElapsed >= m_fDuration)
		{
			m_Target.transform.localScale = m_v3To;
			m_eState = ActionState.ActionComplete;
		}
	}
}
