/*
 * Keeps one persistent instance that starts sign-in flows, tracks a connected flag for each
 * provider and sends analytics events. Awake destroys the GameObject of any earlier instance,
 * takes over the static reference, sets every provider flag to true and keeps the object across
 * scene loads. AppleLogin stores the success callback, and OnAppleLogin then either closes the
 * account loading screens and shows an error box or passes the identity token to that callback.
 * FakeDisconnect clears the flags that IsLoggedIn reads. LogEvent and LogPurchaseEvent send
 * tracker events, and the LogEvent overloads can send an event only once using a PlayerPrefs
 * marker.
 */
using UnityEngine;

using Res = FF.Res;
using UnityEngine.Events;
using UnityEngine.SignInWithApple;

namespace Controllers
{
	public class SDKHelper : MonoBehaviour
	{
		public static SDKHelper Instance;

		bool _isGoogleLoggingIn = false;
		public bool IsGoogleLoggingIn { get { return _isGoogleLoggingIn; } }
		
		/// <summary>
		/// Set by AppleLogin and read by OnAppleLogin; each AppleLogin call replaces the previous
		/// callback.
		/// </summary>
		UnityAction<string> _cbSuccess;
		UnityAction<string> _cbFailed;
		
		//임시변수
		bool _isGoogleLoggedIn = false;
		SignInWithApple signInWithApple;
		bool _isAppleLoggedIn = false;
		bool _isFBLoggedIn = false;

		void Awake()
		{
			// The newest SDKHelper wins: the earlier instance's whole GameObject is destroyed
			// before this one takes the static reference.
			if (Instance != null)
			{
				Destroy(Instance.gameObject);
			}

			Instance = this;

			// Every provider counts as connected until FakeDisconnect clears its flag.
			InitFakeLoggedIn();
			
			DontDestroyOnLoad(gameObject);
		}

		public void InitFakeLoggedIn()
		{
			_isGoogleLoggedIn = true;
			_isAppleLoggedIn = true;
			_isFBLoggedIn = true;
		}
		
		public void GoogleSilentLogin()
		{
			
		}

		public void GoogleLogin(UnityAction<string> cbFinished, UnityAction<string> cbFailed)
		{
			
		}
		
		
		public void AppleLogin(UnityAction<string> successCallback)
		{
			_cbSuccess = successCallback;
			
			// The result comes back through OnAppleLogin, which uses the callback stored just
			// above.
			signInWithApple.Login(OnAppleLogin);
		}

		/// <summary>
		/// The callback runs at once; no provider call is made here.
		/// </summary>
		public void AppleLogOut(UnityAction cb)
		{
			if (cb != null)
			{
				cb();
			}
		}
		
		private void OnAppleLogin(SignInWithApple.CallbackArgs args)
		{
			// Both account-management loading screens are closed whichever one was open, and then
			// a message box with a single OK button is shown.
			if(args.error != null)
			{
				FF.UIOpener.CloseLoadingUI("accountManage/connect");
				FF.UIOpener.CloseLoadingUI("accountManage/load");
				
				string msg = Contexts.Meta.TextService.Get("AM_MSG_CONNECT_FAILED");
				// A revoked credential gets its own message text instead of the generic failure
				// text.
				if(args.credentialState == UserCredentialState.Revoked)
					msg = Contexts.Meta.TextService.Get("AM_MSG_CONNECT_FAILED_2");

				FF.UIOpener.OpenMessageBox(msg, UI.MsgPopup.ButtonFlag.OK);
			}
			else
			{
				if (_cbSuccess != null)
				{
					// On success only the identity token is passed on; nothing happens if no
					// callback was stored.
					_cbSuccess(args.userInfo.idToken);
				}
			}
		}

		void InitCallback()
		{
			
		}
		
		
		/// <summary>
		/// False sets timeScale to 0 and true sets it to exactly 1, so any other speed set earlier
		/// is not restored.
		/// </summary>
		void OnHideUnity(bool isGameShown)
		{
			if (isGameShown)
			{
				Time.timeScale = 1;
			}
			else
			{
				Time.timeScale = 0;
			}
		}
		
		public void FacebookLogin(UnityAction<string> successCallback)
		{
			
		}

		void StartFBLogin(UnityAction<string> successCallback)
		{
			
		}
		
		public void FaceBookLogOut()
		{
		}
		

		public void FakeDisconnect(GameEnums.ConnType connType)
		{
			switch (connType)
			{
				case GameEnums.ConnType.GG:
					_isGoogleLoggedIn = false;
					break;
				case GameEnums.ConnType.FB:
					_isFBLoggedIn = false;
					break;
				case GameEnums.ConnType.AP:
					_isAppleLoggedIn = false;
					break;
				default:
					break;
			}
		}
		
		/// <summary>
		/// Connection types other than GG, FB and AP always report true.
		/// </summary>
		public bool IsLoggedIn(GameEnums.ConnType connType)
		{
			bool result = true;
			switch (connType)
			{
				case GameEnums.ConnType.GG:
					result = _isGoogleLoggedIn;
					break;
				case GameEnums.ConnType.FB:
					result = _isFBLoggedIn;
					break;
				case GameEnums.ConnType.AP:
					result = _isAppleLoggedIn;
					break;
				default:
					result = true;
					break;
			}

			return result;
		}

		public void LogEvent(string eventID, bool oneTime = false)
		{
			if (oneTime == true)
			{
				// The marker is written before the event is sent. For example, LogEvent("x", true)
				// called twice writes "LogEvent/x" and sends the event the first time, then
				// returns early the second time.
				string keyName = "LogEvent/" + eventID;
				if (PlayerPrefs.HasKey(keyName) == true)
                    return;
                
				PlayerPrefs.SetInt(keyName, 1); 
			}
            Kochava.Tracker.SendEvent(eventID);
        }

		public void LogEvent(string categoryID, string itemID, bool oneTime = false)
		{
			if (oneTime == true)
			{
				// Category and item are joined with "_". For example, category "shop" and item
				// "gem" give the key "LogEvent/shop_gem".
				string keyName = "LogEvent/" + categoryID + "_" + itemID;
				if (PlayerPrefs.HasKey(keyName) == true)
                    return;
				PlayerPrefs.SetInt(keyName, 1); 
			}
			
            // The event is named after the category and carries the item as the custom value
            // "type".
            Kochava.Event tempEvent = new Kochava.Event(categoryID);
			tempEvent.SetCustomValue("type", itemID);
            Kochava.Tracker.SendEvent(tempEvent);
		}

		public void LogPurchaseEvent(string typeID, string itemID, double price)
		{
            // There is no one-time guard, so each call sends a "Purchase" event, and the currency
            // is fixed as "USD".
            Kochava.Event tempEvent = new Kochava.Event("Purchase");
            tempEvent.SetCustomValue("type", typeID);
            
            tempEvent.SetCustomValue("item", itemID);
            tempEvent.SetCustomValue("price", price);
            
            tempEvent.SetCustomValue("currency", "USD");
			
            Kochava.Tracker.SendEvent(tempEvent);
		}

    }
}
