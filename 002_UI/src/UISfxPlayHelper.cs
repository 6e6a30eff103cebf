/*
 * Plays sfxId each time the object is enabled, and plays any given sound ID on request.
 */
using Controllers;
using UnityEngine;

public class UISfxPlayHelper : MonoBehaviour
{
	public string sfxId;

	void OnEnable()
	{
		Play(sfxId);
	}
	
	public void Play(string strSfxID)
	{
		AudioController.PlaySFX(strSfxID);
	}

	public void PlayUISFXForAnim(string key)
	{
		AudioController.PlaySFX(key);
	}
}
