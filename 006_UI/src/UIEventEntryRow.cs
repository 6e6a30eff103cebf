/*
 * Manages one event entry row inside an event entry menu, as a plain class. Initialize works out
 * the event's expiry time as the world event's start day time plus the game data's expireDay in
 * seconds. It then finds the row's UI by the event type's description and binds its button to the
 * given click callback. UpdateRemainTime compares that expiry with startGameTime in whole seconds
 * and either updates the remaining-time text or raises ExpiredEvent. Destroy unbinds the button
 * and clears the references.
 */
using System;
using FF.Backend;
using FF.GameOpera.JsonObject;
using GameData.JsonObject;
using Utilities;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using FF.Res;
using FF;
using FF.Param;
using Entitas;
using Utilities;

public class UIEventEntryRow
{
	/// <summary>
	/// Child paths relative to the row's transform.
	/// </summary>
	private string GAMEOBJECT_NAME_REMAIN_TIME = "TimeLimit/RemainTimeText";
	private string GAMEOBJECT_NAME_BUTTON = "Button";

	private EEventType m_eEventType;
	public EEventType EventType
	{
		get { return m_eEventType; }
		protected set {m_eEventType = value; }
	}

	private EEventState m_eEventState;

	private Transform	m_kOwnTransform;
	private LocalizedText m_kRemainTimeText;
	private Button		m_kButton;

	private Action<EEventType> m_funcOnClick;

	protected double	_remainTime;
	/// <summary>
	/// Absolute expiry time; only SEVEN_DAY_ACCESS and ACCUMULATED_ACCESS set it.
	/// </summary>
	private double		EXPIRE_DAY_TIME;
	private string		m_strEventID = string.Empty;

	public GameObject GameObject;

	public event EventHandler ExpiredEvent;

	public void Initialize (Transform kEntryMenuTransform, EEventType eEventType, string strEventID, Action<EEventType> funcOnClickEntryButton)
	{
		m_eEventType = eEventType;
		m_funcOnClick = funcOnClickEntryButton;

		m_strEventID = strEventID;
		m_eEventState = EEventState.HAS_EVENT;
		// Starts at 0, so IsExpiredEvent is true until UpdateRemainTime computes a positive value.
		_remainTime = 0f;

		// Clears earlier subscribers and then adds an empty handler, so raising the event never
		// meets a null delegate.
		ExpiredEvent = null;
		ExpiredEvent += delegate {};

		switch (m_eEventType)
		{
		case EEventType.SEVEN_DAY_ACCESS:
		{
			WorldEntity worldEventLoginEvent = Contexts.World.GetLoginEventEntity (m_strEventID);
			LoginEvent gdLoginEvent = Contexts.GameData.GetList<LoginEvent>().Find(item => item.id.Equals(m_strEventID));

			// expireDay is in days; for example, 7 days add 604800 seconds to the start time.
			EXPIRE_DAY_TIME = worldEventLoginEvent.worldEventMgrLoginEvent.Value.startDayTime + gdLoginEvent.expireDay* 24 * 60 * 60;
		}
		break;

		case EEventType.ACCUMULATED_ACCESS:
		{
			FF.Res.EventMgr.ConnTimeEvent worldEventConnTimeEvent = Contexts.World.GetConnTimeEventEntity(m_strEventID).worldEventMgrConnTimeEvent.Value;
			GameData.JsonObject.ConnTimeEvent gdConnTimeEvent = Contexts.GameData.GetList<GameData.JsonObject.ConnTimeEvent>().Find(item => item.id.Equals(m_strEventID));

			EXPIRE_DAY_TIME = worldEventConnTimeEvent.startDayTime + gdConnTimeEvent.expireDay * 24 * 60 * 60;
		}
		break;

		}

		FindUIComponent(kEntryMenuTransform);
		BindButtonListener();
	}

	public bool IsExpiredEvent()
	{
		return _remainTime <= 0;
	}

	private void FindUIComponent (Transform kEntryMenuTransform)
	{
		// HOT_TIME rows find no UI, so m_kButton stays null and BindButtonListener binds nothing.
		if (m_eEventType == EEventType.HOT_TIME)
		{
			return;
		}

		string strEventString = m_eEventType.ToDescription();

		m_kOwnTransform = kEntryMenuTransform.FindDeepChild(strEventString);
		GameObject = m_kOwnTransform.gameObject;
		m_kRemainTimeText = m_kOwnTransform.Find(GAMEOBJECT_NAME_REMAIN_TIME).GetComponent<LocalizedText>();
		m_kButton = m_kOwnTransform.Find(GAMEOBJECT_NAME_BUTTON).GetComponent<Button>();
	}

	private void BindButtonListener ()
	{
		if (m_kButton == null)
		{
			return;
		}

		m_kButton.onClick.AddListener(OnClickEntry);
	}

	public void UpdateRow()
	{
	}

	public void UpdateRemainTime()
	{
		if (m_eEventState != EEventState.HAS_EVENT)
		{
			return;
		}

		// Flooring to whole seconds means the text changes at most once per second; an expiry of
		// 1000.0 with a time of 400.7 gives 599.
		double nRemainTime = Math.Floor(EXPIRE_DAY_TIME - Contexts.Start.startGameTime .Value);

		// Because _remainTime starts at 0, a first result of exactly 0 returns here without
		// raising ExpiredEvent. After expiry, each new floored value raises the event again.
		if (nRemainTime == _remainTime)
		{
			return;
		}

		_remainTime = nRemainTime;

		if (IsExpiredEvent())
		{
			ExpiredEvent(this, EventArgs.Empty);
		}
		else
		{
			m_kRemainTimeText.SetText (
				"EVENT_LEFT_TIME"
				, _remainTime.FormatTimeString(TextFormatter.TimeFormat.DAY_HOUR_MINUTE)
			);
		}
	}
	private void OnClickEntry()
	{
		m_funcOnClick(m_eEventType);
	}

	/// <summary>
	/// Sets the state to NONE so that UpdateRemainTime returns at once after this; ExpiredEvent
	/// subscribers are not removed.
	/// </summary>
	public void Destroy()
	{
		if (m_kButton != null)
			m_kButton.onClick.RemoveAllListeners ();
		m_kButton = null;

		m_eEventType = EEventType.NONE;
		m_eEventState = EEventState.NONE;
		m_kOwnTransform = null;
		m_kRemainTimeText = null;
		m_funcOnClick = null;

		m_strEventID = string.Empty;
	}
}
