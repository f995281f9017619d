using UnityEngine;

/// <summary>
/// An action component that CSequence can run: runAction starts it, and m_eState tells when it is
/// complete.
/// </summary>
public abstract class CAction : MonoBehaviour
{
	public ActionState m_eState = ActionState.ActionNotRunning;
	
	public abstract void runAction();
}
