/*
 * Plays one shared click sound for a list of buttons, but stays silent when the clicked button is
 * the same as the last one clicked. Awake adds one listener per button and treats element 0 as
 * already clicked. OnDestroy removes all listeners from every button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Controllers;
using UnityEngine.UI;

public class UISubTabSfxPlayHelper : MonoBehaviour
{
	private const int DEFAULT_BUTTON_INDEX = 0;

	public string ButtonSfxClipID = "UI_TOUCH";

	[Header("0번 Element에 Default로 띄우는 화면의 버튼을 넣어야 Sfx 연속 재생을 방지할 수 있습니다")]
	public List<Button> Buttons;

	private int m_nPrevClickButtonID;

	void Awake()
	{
		int nButtonCnt = Buttons.Count;
		UnityAction kAction = null;
		Button kButton = null;

		for (int i = 0; i < nButtonCnt; i++)
		{
			kButton = Buttons[i];
			// A fresh local on each iteration, so each lambda captures its own button's ID rather
			// than the last one.
			int nButtonID = kButton.GetInstanceID();
			kAction = () =>
			{
				OnClickButton(nButtonID);
			};
			kButton.onClick.AddListener(kAction);
		}

		// Requires at least one button in the list.
		m_nPrevClickButtonID = Buttons[DEFAULT_BUTTON_INDEX].GetInstanceID();
	}

	private void OnClickButton(int nButtonID)
	{
		if (m_nPrevClickButtonID == nButtonID)
		{
			return;
		}

		m_nPrevClickButtonID = nButtonID;
		PlayClickButtonSfx();
	}

	private void PlayClickButtonSfx()
	{
		AudioController.PlaySFX(ButtonSfxClipID);
	}

	void OnDestroy()
	{
		int nButtonCnt = Buttons.Count;

		for (int i = 0; i < nButtonCnt; i++)
		{
			Buttons[i].onClick.RemoveAllListeners();
		}

		Buttons = null;
		ButtonSfxClipID = null;
		m_nPrevClickButtonID = 0;
	}
}
