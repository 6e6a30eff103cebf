using UnityEngine;
using System.Collections.Generic;

public class SFXController : MonoBehaviour
{	
	//Used to play single sound clips.
	public AudioSource SoundEffectSource;
	//Used to hold a reference to the Instace of the SoundManager.
	public static SFXController Instance = null;

	//The lowest a sound effect will be randomly pitched.
	public float LowPitchRange = .95f;			
	//The highest a sound effect will be randomly pitched.
	public float HighPitchRange = 1.05f;
	
    ////< 사운드 매니저 초기화
	//Awake is always called before any Start functions
	void Awake ()
	{
		//Check if instance already exists
		if (Instance == null)
		{
			// The first instance is kept; later copies destroy their own game object.
			Instance = this;
		}
		else if (Instance != this)
		{
	    	//Destroy gameObject so that there can only be one SoundManager.
			Destroy (gameObject);	
		}
		
		// The kept instance survives scene loads.
		DontDestroyOnLoad (gameObject);
	}
	
	
	////< 사운드 재생
	//Used to play single sound clips.
	public void PlaySingle(AudioClip clip)
	{
		//Set the clip of our efxSource audio source to the clip passed in as a parameter.
		SoundEffectSource.clip = clip;

		//Play the clip.
		SoundEffectSource.Play ();
	}
	
    ////< 랜덤 피치로 재생
	//RandomizeSfx chooses randomly between various audio clips and slightly changes their pitch.
	public void RandomizeSfx(List<AudioClip> clips, float volumeScale = 1f)
	{
		// An empty list plays nothing and leaves the pitch unchanged.
		if (clips.Count <= 0) return; 

		//Generate a random number between 0 and the length of our array of clips passed in.
		int randomIndex = Random.Range(0, clips.Count);
		
		//Choose a random pitch to play back our clip at between our high and low pitch ranges.
		float randomPitch = Random.Range(LowPitchRange, HighPitchRange);

		//Set the pitch of the audio source to the randomly chosen pitch.
		SoundEffectSource.pitch = randomPitch;
		
		//Play the clip at the random pitch with a volume based on vol.
		SoundEffectSource.PlayOneShot(clips[randomIndex], volumeScale);
	}
}
