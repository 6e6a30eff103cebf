/*
 * Plays the sounds of the gacha box-opening sequence. PlaySfx records the ID of each clip it
 * plays, so StopAllPrevPlaySfx can stop those clips by ID and then forget them. The box-open,
 * result and close steps stop earlier clips first. The result clip is set to loop, and its source
 * is kept so closing can turn looping off before stopping.
 */
using System.Collections.Generic;
using UnityEngine;
using Controllers;

public class UIGachaBoxOpenSfxHelper : MonoBehaviour
{
	private List<string> m_listPlayingClip = new List<string>();
	private AudioController s_AudioController;
	private AudioSource m_kAudioSource;

	void Awake()
	{
		s_AudioController = AudioController.instance;
	}

	public void PlayCloseUpSfx()
	{
		PlaySfx("UI_SHOP_BOX_OPEN");
	}

	public void PlayLaughSfx()
	{
		PlaySfx("UI_SHOP_CUPANMAN");
	}

	public void PlayRaiseUpSfx()
	{
		PlaySfx("UI_GOTCHA_1");
	}

	public void PlayGachaBoxOpenSfx()
	{
		StopAllPrevPlaySfx();
		// Played directly rather than through PlaySfx, so this clip is not recorded and later
		// StopAllPrevPlaySfx calls do not stop it.
		AudioController.PlaySFX("UI_GOTCHA_2");
	}

	public void PlayCardMoveRightToCenterSfx()
	{
		PlaySfx("UI_GOTCHA_3");
	}

	public void PlayCardMoveRightFromCenterSfx()
	{
		PlaySfx("UI_GOTCHA_4");
	}

	public void PlayResultSfx()
	{
		StopAllPrevPlaySfx();
		m_kAudioSource = PlaySfx("UI_GOTCHA_RESULT");
		m_kAudioSource.loop = true;
	}

	public void PlayCloseGachaResultMenuSfx()
	{
		if(m_kAudioSource != null)
		{
			m_kAudioSource.loop = false;
		}
		StopAllPrevPlaySfx();
		AudioController.PlaySFX("UI_CLOSE");
	}

	private AudioSource PlaySfx(string strClipID)
	{
		AudioSource kAudioSource = AudioController.PlaySFX(strClipID);
		m_listPlayingClip.Add(strClipID);

		return kAudioSource;
	}

	private void StopAllPrevPlaySfx()
	{
		int nCnt = m_listPlayingClip.Count;
		string strClipID = string.Empty;

		for (int i = 0; i < nCnt; i++)
		{
			strClipID = m_listPlayingClip[i];
			s_AudioController.StopSfxClip(strClipID);
		}

		m_listPlayingClip.Clear();
	}

	void OnDestroy()
	{
		m_listPlayingClip.Clear();
		m_listPlayingClip = null;
		s_AudioController = null;
		m_kAudioSource = null;
	}
}
