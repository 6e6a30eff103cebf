/*
 * Picks and starts background music through a JukeBox, as a single instance kept across scene
 * loads. Callers ask for music by type, by track ID or by battle name, and the player turns that
 * into a track ID. It takes a SoundTrack from the shared SoundtrackCache, hands it to JukeBox.Play
 * and gives the track the jukebox drops back to the cache. It records what it last started so
 * SavePlayingInfo and LoadPlayingInfo can snapshot and replay it later.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using Sound.SO;
using GameData.JsonObject;
using FF;

namespace Sound
{
	public class BGMPlayer : MonoBehaviour 
	{
		private const string ASSERT_MESAGE_INVALID_PARAMS = "Invalid Params";

		[SerializeField]
		private JukeBox m_kJukeBox;

		private EDefaultBGMType m_eCurrentPlayBgm;
		private string m_strCurrentPlayTrackID;
		private string m_strCurrentBattleName;
		
		private EDefaultBGMType m_eSaveBGMType;
		private string m_strSaveTrackID;
		private string m_strSaveBattleName;

		/// <summary>
		/// Set by the first Awake; any later copy destroys its own GameObject.
		/// </summary>
		public static BGMPlayer Instance;

		private void Awake()
		{
			if(Instance == null) 
			{
				Instance = this;
			} 
			else 
			{
				Destroy(gameObject);
			}

			DontDestroyOnLoad(gameObject);
		}

		public void PlayBattleBGM(string strCurrentBattleName)
		{

			ExecutePlayBattleBGM(strCurrentBattleName);
		}

		public void PlayBGM(string assetBundleName, EDefaultBGMType eBgmTapType, bool bIgnoreSameState = false, string strBGMTrackID = null) 
		{
			ExecutePlayBGM(assetBundleName, eBgmTapType, bIgnoreSameState, strBGMTrackID);
		}

		/// <summary>
		/// Always loads from the "bgm" bundle. The battle name only picks the type, and with no
		/// track ID the type's name becomes the ID.
		/// </summary>
		public void PlayBGMIncident(string battleName, bool bIgnoreSameState = false, string strBGMTrackID = null)
		{
            this.PlayBGM("bgm", GetBGMType(battleName), bIgnoreSameState, strBGMTrackID);
        }

        private EDefaultBGMType GetBGMType(string battleName)
        {
            switch(battleName)
            {
                case "IncidentGoldBattle":
                    return EDefaultBGMType.EXPEDITION_THIEFCHEST;
                case "IncidentCrystalBattle":
                    return EDefaultBGMType.EXPEDITION_SLIME;
                case "IncidentEssenceBattle":
                    return EDefaultBGMType.EXPEDITION_ESSENCE;
                // Any unlisted name, null included, falls to the generic incident music.
                default:
                    return EDefaultBGMType.EXPEDITION_INCIDENT;
            }
        }

		private void ExecutePlayBattleBGM(string strBattleName)
		{

			// Battles without a background ID get no music change at all.
			if (!Contexts.BattleManager(strBattleName).hasBtlMgrBackgroundID) { return; }


			string strSoundTrackId; // Like LOBBY, DONGEON
			
			// The main battle always uses the lobby track; other battles take the soundtrack ID
			// from their background's game data.
			if (strBattleName == "MainBattle")
			{
				strSoundTrackId = "LOBBY";
			}
			else
			{
				BattleManagerContext kBtlMgrContext = Contexts.BattleManager(strBattleName);
				strSoundTrackId = Contexts.GameData.Get<GameData.JsonObject.Background>(kBtlMgrContext.btlMgrBackgroundID.Value).soundtrackID;
			}

			// Get removes the track from the cache's pool when it is found there, so it is taken
			// once and checked for null.
			SoundTrack kPlayTrack = FF.GameInst.GOPC.SoundtrackCache.Get("bgm_battle", strSoundTrackId);

			if(kPlayTrack == null) {Debug.LogWarning("Sound Track is Null"); return;}
			
			EBGMTrackState eState = GetCurrentSoundTrackState(strSoundTrackId);

			// Only a missing or different current track leads to a switch. When the same ID is
			// already playing, the fetched copy goes straight back to the pool and the recorded
			// state stays as it was.
			switch (eState)
			{
				case EBGMTrackState.HAS_NO_SOUNDTRACK:
				case EBGMTrackState.REQUEST_PLAY_NEW_SOUNDTRACK:
				{
						PlayBgmWithReturnPrevTrack(kPlayTrack, 0f, false);

						
				}
				break;
				default:
				{
					FF.GameInst.GOPC.SoundtrackCache.Return(kPlayTrack);
					return;
				}
			}
			
			
			// Recorded only after a switch, so a later LoadPlayingInfo routes the reload through
			// PlayBattleBGM.
			m_eCurrentPlayBgm = EDefaultBGMType.BATTLE;
			m_strCurrentBattleName = strBattleName;
			m_strCurrentPlayTrackID = strSoundTrackId;
		}

		private void ExecutePlayBGM(string assetBundleName, EDefaultBGMType eBgmTapType, bool bIgnoreSameState, string strBGMTrackID) 
		{
			// Unless forced, asking again for the type already recorded does nothing, even if a
			// different track ID is given.
			if (bIgnoreSameState == false && m_eCurrentPlayBgm == eBgmTapType)
            {
                return; 
            }
			
			string strPlayBgmTrackId = null;
			SoundTrack kPlayTrack = null;

			if (string.IsNullOrEmpty(strBGMTrackID)) 
			{
				// With no explicit ID the enum name is the ID, e.g.
				// EDefaultBGMType.EXPEDITION_SLIME looks up "EXPEDITION_SLIME".
				strPlayBgmTrackId = eBgmTapType.ToString();
			} 
			else 
			{
				strPlayBgmTrackId = strBGMTrackID;
			}

			// The type and ID are recorded before the lookup, so they change even when Get returns
			// null and JukeBox.Play then throws.
			m_eCurrentPlayBgm = eBgmTapType;
			m_strCurrentPlayTrackID = strPlayBgmTrackId;
			kPlayTrack = FF.GameInst.GOPC.SoundtrackCache.Get(assetBundleName, strPlayBgmTrackId);

			PlayBgmWithReturnPrevTrack(kPlayTrack, 0f, false);
		}

		/// <summary>
		/// JukeBox.Play returns the track it replaced, and handing that back to the cache lets a
		/// later Get reuse it. An exception from Play, such as for a null or empty track, is only
		/// logged, and then nothing is returned to the cache.
		/// </summary>
		private void PlayBgmWithReturnPrevTrack(SoundTrack kPlayTrack, float fTransitionTime, bool bRetainFirstTrack)
		{
			SoundTrack kReturnTrack = null;

			try
            {
                kReturnTrack = m_kJukeBox.Play(kPlayTrack, fTransitionTime, bRetainFirstTrack);
            }
            catch (System.Exception e)
            {
                Debug.Log(e.Message);
            }
			finally
			{
                if (kReturnTrack != null)
                {
                    FF.GameInst.GOPC.SoundtrackCache.Return(kReturnTrack);
                }
			}
		}

		/// <summary>
		/// Compares only track IDs with what the jukebox currently holds, not playback position or
		/// pause state.
		/// </summary>
		private EBGMTrackState GetCurrentSoundTrackState(string strNextPlayBgmID)
		{
			EBGMTrackState eShouldPlayState = EBGMTrackState.NONE;
			SoundTrack	kCurrentPlayTrack;

			kCurrentPlayTrack = m_kJukeBox.GetSoundTrack();

			if (kCurrentPlayTrack == null) // When Fist Play BGM
			{
				eShouldPlayState = EBGMTrackState.HAS_NO_SOUNDTRACK;
			} 
			else if (kCurrentPlayTrack != null && kCurrentPlayTrack.ID != strNextPlayBgmID) 
			{
				eShouldPlayState = EBGMTrackState.REQUEST_PLAY_NEW_SOUNDTRACK;
			} 
			else 
			{
				eShouldPlayState = EBGMTrackState.SAME_ID_SOUNDTRACK;
			}
			
			return eShouldPlayState;
		}

		public void SavePlayingInfo()
		{
			m_eSaveBGMType = m_eCurrentPlayBgm;
			m_strSaveTrackID = m_strCurrentPlayTrackID;
            m_strSaveBattleName = m_strCurrentBattleName;
		}

		/// <summary>
		/// Replays with bIgnoreSameState set, so the saved type starts again even when it is
		/// already the recorded type. Relic music is read from its own bundle, and battle music is
		/// replayed by battle name, which derives its track again.
		/// </summary>
		public void LoadPlayingInfo()
		{
			if(EDefaultBGMType.NONE == m_eSaveBGMType)
			{
				return;
			}

			if(EDefaultBGMType.BATTLE == m_eSaveBGMType)
			{
				PlayBattleBGM(m_strSaveBattleName);
				return;
			}

			string typeName = m_eSaveBGMType == EDefaultBGMType.RELIC ? "bgm_relic" : "bgm";
			PlayBGM(typeName, m_eSaveBGMType, true, m_strSaveTrackID);
		}

		public void Pause()
		{
			m_kJukeBox.Pause();
		}

		public void Resume()
		{
			m_kJukeBox.Resume();
		}

        public void SetTurnOnOff(bool bIsTurnOn)
        {
            if (bIsTurnOn)
            {
				m_kJukeBox.TurnOn();
            }
            else
            {
				m_kJukeBox.TurnOff();
            }
        }

        public float GetVolume()
		{
            return m_kJukeBox.GetVolume();
		}

		public void SetVolume(float fVolume)
		{
			m_kJukeBox.SetVolume(fVolume);
		}

		/// <summary>
		/// Resets all recorded and saved state and drops the jukebox reference.
		/// </summary>
		private void OnDestroy()
		{
			m_eCurrentPlayBgm		 = EDefaultBGMType.NONE;
			m_strCurrentPlayTrackID	 = null;
			m_strCurrentBattleName	 = null;

			m_eSaveBGMType			 = EDefaultBGMType.NONE;
			m_strSaveTrackID		 = null;
			m_strSaveBattleName		 = null;

			m_kJukeBox				 = null;
		}
	}
}
