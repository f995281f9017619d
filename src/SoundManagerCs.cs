/*
 * Lazily created singleton that owns two AudioSources on one persistent object: one for button
 * effects and one for looping music. Clips load from Resources on first access. Effects check
 * soundStatus on every play, while music follows whatever status is passed to SetMusicStatus.
 */
using UnityEngine;

public class SoundManagerCs : MonoBehaviour
{
	private static AudioSource SoundAudioSource = null;
	private static AudioSource MusicAudioSource = null;
	
	private static AudioClip _clickSound = null;
	private static AudioClip _rightSound = null;
	private static AudioClip _wrongSound = null;
		
	private static SoundManagerCs minstance;
	
	
	public static SoundManagerCs Instance
	{
	    get
	    {
	        // The first access builds the object, and DontDestroyOnLoad keeps it and both sources
	        // across scene loads.
	        if(minstance == null)
	        {
	            GameObject sceneNode = new GameObject();
				sceneNode.name = "ButtonSoundManager";
				
	            DontDestroyOnLoad(sceneNode);
				
	            minstance = sceneNode.AddComponent<SoundManagerCs>();
				
				SoundAudioSource = sceneNode.AddComponent<AudioSource>();
				SoundAudioSource.transform.position = new Vector3 (0f, 0f, -11f);
				SoundAudioSource.volume = 1f;
				
				MusicAudioSource = sceneNode.AddComponent<AudioSource>();
				MusicAudioSource.transform.position = new Vector3 (0f, 0f, -11f);
				MusicAudioSource.volume = 1f;
				
				MusicAudioSource.clip = Resources.Load("Sound/Tune") as AudioClip;
				_clickSound = Resources.Load("Sound/BtnClick") as AudioClip;
				_rightSound = Resources.Load("Sound/RightTap") as AudioClip;
				_wrongSound = Resources.Load("Sound/WrongTap") as AudioClip;
	        }
			return minstance;
	    }
	}
	
	/// <summary>
	/// Index 1 is click, 2 is right and 3 is wrong; any other index plays the clip last assigned.
	/// </summary>
	public void PlayButtonSound(int index)
	{
		if (PlayerPrefs.GetInt("soundStatus") == 0)
		{
			return;
		}
		
		if (index == 1)
		{
			SoundAudioSource.clip = _clickSound;
		}
		else if (index == 2)
		{
			SoundAudioSource.clip = _rightSound;
		}
		else if (index == 3)
		{
			SoundAudioSource.clip = _wrongSound;
		}
		SoundAudioSource.Play();
		SoundAudioSource.loop = false;
	}
	
	public void SetMusicStatus(int status)
	{
		if (status == 1)
		{
			MusicAudioSource.Play();
		}
		else
		{
			MusicAudioSource.Stop();
		}
		// Loop is set on every call, so once music starts it keeps repeating.
		MusicAudioSource.loop = true;
	}
}
