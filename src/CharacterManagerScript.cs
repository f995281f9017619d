using UnityEngine;

public class CharacterManagerScript : MonoBehaviour {
	
	public GameObject _Dress;
	public GameObject _Cap;
	public GameObject _Glass;
	public GameObject _Scarf;
	public GameObject _Ball;
	public GameObject _Eye;
	public Texture[] m_arrayEyeTexture = new Texture[2];
	
	private bool m_bEyeAnimation;
	private float m_fDelay;
	
	// Use this for initialization
	void Start () {
		if(gameObject.name == "Character")
		{
			m_bEyeAnimation = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Open eyes for 3 seconds, then the blink texture until the delay passes 3.2 seconds, when
		// the cycle restarts, even after a slow frame. A frame landing exactly on 3.0 changes
		// nothing.
		if(m_bEyeAnimation)
		{
			m_fDelay += Time.deltaTime ;
			if(m_fDelay < 3.0f)
			{
				_Eye.renderer.material.mainTexture = m_arrayEyeTexture[0];
			}
			else if(m_fDelay > 3.0f)
			{
				if(m_fDelay > 3.2)
				{
					m_fDelay = 0.0f;
				}
				_Eye.renderer.material.mainTexture = m_arrayEyeTexture[1];
			}
		}
	}
}
