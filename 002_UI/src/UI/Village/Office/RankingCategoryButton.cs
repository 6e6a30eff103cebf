/*
 * Shows one ranking category button with a preview of its top ranker. Init shows the button, or
 * grays it out when there is no ranker. Setting then fills in the nickname, score, level, portrait
 * and a category-specific progress line from the ranker's social entity. The button registers
 * itself as a listener on that entity, and each info update calls Setting again to redraw. The
 * listener and the pooled account icon are released before each redraw and on destroy.
 */
using FF.Res;
using System;
using System.Collections.Generic;
using UI.Icons;
using UI.Badge;
using UnityEngine;
using UnityEngine.UI;
using GameEnums;
using Utilities;
using GameData.JsonObject;
using Text = UnityEngine.UI.Text;

namespace UI.Village.Office
{
	using Region = GameEnums.Region;
	public class RankingCategoryButton : MonoBehaviour, IWorldSocialPlayerInfoListener
	{
		/* conponent	*/
		public string        Category;
		public LocalizedText LocalText;
		public Image         Image;
		public Material      grayscaleMaterial;

		private Color enableColor;

		[Space(10)]
		public GameObject Main;
		public Text       Nickname;            // 닉네임
		public Text       PartyPower;          // 파티 파워
		public Transform  AccountIconSlot;
		private AccountIcon        _accountIcon;
		public LocalizedText Level;                  // 레벨
		public LocalizedText FieldProgressText;      // 필드 진행도
		public BadgeDot      BadgeDot;

		/// <summary>
		/// The category after Get has applied the region prefix.
		/// </summary>
		[HideInInspector] public string RankMainID => this.Get(Category);

		private RankQueryRank.Rank _ranker;

		[HideInInspector] public List<string> TargetIDs => BadgeDot.TargetIDs;

		/// <summary>
		/// Set by ShowObject; true only while a ranker is shown.
		/// </summary>
		public bool isRankerExist;

		Color disableColor = new Color32(123, 123, 123, 255);

		/// <summary>
		/// Returns "RP_" plus the text when it parses as a Region name or number (Enum.TryParse
		/// also accepts numeric strings); otherwise returns the text unchanged.
		/// </summary>
		public string Get(string text)
		{
			Region region;

			if (Enum.TryParse(text, out region))
			{
				return $"RP_{text}";
			}

			return text;
		}

		void Awake()
		{
			// The label's authored color becomes the enabled color, restored whenever a ranker is
			// shown.
			enableColor = LocalText.text.color;
		}

		/// <summary>
		/// Without a ranker, Main is hidden, the label turns gray and the image gets the grayscale
		/// material; with one, the original color and default material come back.
		/// </summary>
		private bool ShowObject(bool show = false)
		{
			isRankerExist = show;
			Main.SetActive(isRankerExist);

			LocalText.text.color = isRankerExist ? enableColor : disableColor;
			Image.material = isRankerExist ? null : grayscaleMaterial;

			return isRankerExist;
		}

		public void Init(RankQueryRank.Rank ranker = null)
		{
			if (ShowObject(ranker != null) == false) return;

			// Must run before _ranker is replaced, because CleanUpEntity finds the entity through
			// the current _ranker; run afterwards, the old ranker's entity would keep this
			// listener.
			CleanUpEntity();                 // 이전 랭커의 리스너 제거
			_ranker = ranker;

			Setting();                       // 보여주는 곳
		}

		private void AddEntity()
		{
			var entity = GetSocialUserEntity(_ranker.plGaUID);
			if (entity != null) entity.AddWorldSocialPlayerInfoListener(this);
		}

		private void Setting()
		{
			// Frees the previous portrait and listener, so repeated calls from info updates do not
			// stack up icons or listeners.
			CleanUp();                       // 기존정보 CleanUp;
			AddEntity();                     // 정보 요청

			var entity = Contexts.World.GetSocialUserEntity(_ranker.plGaUID);
			Nickname.text  = entity.SocialNickname;                                                // 글로벌 닉네임 유니티데이터 / 닉넴 가져오기

			if (PartyPower != null) PartyPower.text  = FFInteger.FormattedStr(_ranker.score);      // 희귀도 파워값 가져오기?

			if (FieldProgressText != null)
			{
				switch (Category)
				{
					case "ECLIPSE":
						break;
					case "FIELD":
						var zone = entity.SocialFieldZone;                                         // 에크립스나 필드에 대한 정보 가져오기
						FieldProgressText.SetText("STAGE_NUM", zone.Area.area, zone.Wave);
						break;
					case "ABYSS":
					{
						// The score is split into an abyss number, which picks the text key, and a
						// floor, which fills it in.
						var             rankedTime = GetAbyssFloorNumber(_ranker.score);
						string          requestKey = GetAbyssRankingText(rankedTime.Item1);
						FieldProgressText.SetText(requestKey, rankedTime.Item2);
						break;
					}
				}
			}

			Level.SetText(Contexts.Meta.TextService.Get("LEVEL", entity.SocialHeroLevel));

			string accountIconID = entity.SocialPortrait;                                                 // 계정 이미지

			_accountIcon = (AccountIcon)IconPool.Instance.Get("AccountIcon", null, false);
			_accountIcon.Init(accountIconID);
			_accountIcon.transform.SetParent(AccountIconSlot, false);

		}


		/// <summary>
		/// Treats the score as levels cleared across abysses of levelCount floors each, with
		/// levelCount taken from the first RoomAbyss row. With levelCount 10, a score of 23 gives
		/// abyss 2, floor 3. A score of 30 is an exact multiple, so it gives abyss 2, floor 10
		/// instead of abyss 3, floor 0.
		/// </summary>
		private Tuple<int, int> GetAbyssFloorNumber(long score)                    // ABYSS 점수 가져오는 방식
		{
			var abyssTable       = Contexts.GameData.GetList<RoomAbyss>()[0];

			int abyssNumber = (int)(score / abyssTable.levelCount);
			int floor       = (int)(score % abyssTable.levelCount);

			if (score % abyssTable.levelCount == 0)
			{
				abyssNumber--;
				floor = abyssTable.levelCount;
			}

			return new Tuple<int, int>(abyssNumber, floor);

		}
		/// <summary>
		/// Maps abyss numbers 0 to 4 to their text keys; any other number leaves the key empty.
		/// </summary>
		private string GetAbyssRankingText(int abyssNumber)                                      //어비스 텍스트 가져오는거
		{
			var abyssText = string.Empty;

			if (abyssNumber == 0)
			{
				abyssText = "Office_Ranking_String_14";
			}
			else if (abyssNumber == 1)
			{
				abyssText = "Office_Ranking_String_15";
			}
			else if (abyssNumber == 2)
			{
				abyssText = "Office_Ranking_String_16";
			}
			else if (abyssNumber == 3)
			{
				abyssText = "Office_Ranking_String_17";
			}
			else if (abyssNumber == 4)
			{
				abyssText = "Office_Ranking_String_18";
			}

			return abyssText;
		}

		private void CleanUp()
		{
			CleanUpAccountIcon();
			CleanUpEntity();
		}

		private void CleanUpAccountIcon()                                                                 // 기존 이미지 교체
		{
			if (_accountIcon == null) return;

			_accountIcon.transform.SetParent(null, false);
			GameObjectPool<string, Icon>.Return(_accountIcon);
			_accountIcon = null;
		}

		/// <summary>
		/// Does nothing before the first ranker; the listener check keeps it from removing a
		/// listener the entity no longer holds.
		/// </summary>
		private void CleanUpEntity()
		{
			if (_ranker == null) return;

			var entity = GetSocialUserEntity(_ranker.plGaUID);
			if (entity != null && entity.hasWorldSocialPlayerInfoListener) entity.RemoveWorldSocialPlayerInfoListener(this);
		}

		private void OnDestroy()
		{
			CleanUp();
		}

		public Color GetTextColor()
		{
			return enableColor;
		}

		public string GetLocalTextID()
		{
			return LocalText.TextID;
		}

		private WorldEntity GetSocialUserEntity(string plGaUID)
		{
			return Contexts.World.GetSocialUserEntity(plGaUID);
		}

		/// <summary>
		/// Redraws everything with the latest player info; Setting itself unregisters and
		/// re-registers this listener.
		/// </summary>
		public void OnWorldSocialPlayerInfo(WorldEntity entity, PlayerInfo value)
		{
			Setting();
		}
	}
}
