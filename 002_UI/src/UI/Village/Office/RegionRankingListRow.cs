/*
 * Renders one ranking row with rank number and top-three medal, nickname, portrait, level, and
 * either a score or a progress text. Init copies a rank entry into fields, registers the row as a
 * player-info listener on that player's social entity, and builds the view in Setting. Any later
 * OnWorldSocialPlayerInfo call rebuilds the row through Setting again. InitSelf builds the same
 * layout from the local player's own data for a player absent from the list. A category that
 * parses as a GameEnums.Region, or the Arena rank type, selects the score block; other categories
 * show field stage or abyss floor progress. Pooled account and region icons are returned before
 * each rebuild and, together with the listener, in CleanUp on disable and destroy.
 */
using System;
using System.Linq;
using FF;
using FF.Res;
using GameData.JsonObject;
using UI.Asset;
using UI.Icons;
using UnityEngine;
using Debug = UnityEngine.Debug;
using UnityEngine.UI;
using Utilities;
using Random = UnityEngine.Random;
using Text = UnityEngine.UI.Text;
namespace UI.Village.Office
{
    public class RegionRankingListRow : MonoBehaviour, IWorldSocialPlayerInfoListener
    {
        public UnityEngine.UI.Text Rank;
        public GameObject Rank1;
        public GameObject Rank2;
        public GameObject Rank3;
        public UnityEngine.UI.Text Nickname;
        public GameObject ScoreObj;
        public UnityEngine.UI.Text ScoreValue;
        public GameObject FieldObj;
        public LocalizedText FieldProgressText;
        public Transform AccountIconSlot;
        private AccountIcon _accountIcon;
        public LocalizedText Level;
        public Transform RegionIconSlot;
        private ObjectFromSPA _regionIcon;
        public GameObject MySelf;
        
        private string _plGaUID;
        private int _rank;
        private string _category;
        private bool _mySelf;
        private long _score;
        private int _rowIndex;
        private RectTransform _rectTransform;
        private RankType _rankType;

        /// <summary>
        /// 지역에 내가 없는 경우 Self Init
        /// </summary>
        /// <param name="category"></param>
        /// <param name="rankType"></param>
        public void InitSelf(string category, RankType rankType = RankType.Default)
        {
            // Returns icons left over from a previous fill before new ones are taken from the
            // pools.
            this.CleanUpAccountIcon();
            this.CleanUpRegionIcon();
            
            // Rank 0 hides all three medal objects.
            SettingRankIcon(0);
            var show = SettingRegionIcon(category);
            // An empty id makes CleanUpEntity skip listener removal, since InitSelf never
            // registers one.
            _plGaUID = string.Empty;
            _rank = 0;
            _category = category;
            _mySelf = true;
            _score = 0;

            Rank.text = Contexts.Meta.TextService.Get("Office_Ranking_String_04");

            var myself = Contexts.World.GetUserSelf();
            Nickname.text = Contexts.World.GetUserSelfNickname();

            if (show || rankType == RankType.Arena)
            {
                ScoreObj.SetActive(true);
                FieldObj.SetActive(false);
                // Arena shows the party power of the local "Arena" party in short format rather
                // than a stored score.
                if (rankType == RankType.Arena)
                {
                    var arenaParty = Contexts.WorldInstService.GetUserParty("Arena");
                    ScoreValue.text = Contexts.WorldUnitHelperService.GetPartyPower(arenaParty).FormattedStr(FFInteger.FormatType.FirstShorCut);
                }
                else
                {
                    // _score was just set to 0, so the non-Arena score always shows 0 here.
                    ScoreValue.text = _score.FormattedStr(FFInteger.FormatType.NoRoundWithComma);
                }
            }
            else
            {
                ScoreObj.SetActive(false);
                FieldObj.SetActive(true);

                switch (category)
                {
                    // No progress text is set for this category, so FieldProgressText keeps
                    // whatever it last showed.
                    case "ECLIPSE":
                        break;
                    case "FIELD":
                        //EtheriaField 수정
                        var zoneNo = Contexts.World.worldMainDungeonZone.Zone;
                        // The local player's current zone number selects the FieldZoneV2 row whose
                        // area and wave fill the "STAGE_NUM" text.
                        var zone = Contexts.GameData.Get<FieldZoneV2>(zoneNo);
                        FieldProgressText.SetText("STAGE_NUM", zone.Area.area, zone.Wave);
                        break;
                    case "ABYSS":
                        var abyssNo = Contexts.World.worldInfiDgnAbyss.Number;
                        var floor = Contexts.World.worldInfiDgnAbyss.Level;
                        var roomAbyss = Contexts.Meta.GD.GetList<RoomAbyss>().Where((RoomAbyss item) => item.abyssNo == abyssNo).FirstOrDefault();
                        // An abyss counts as cleared once the reached level is at least levelCount
                        // for that abyss. Cleared shows the next abyss at full floor count;
                        // otherwise it shows the next floor to try. Example with levelCount 10 and
                        // abyss 1: level 4 gives abyss 1, floor 5; level 10 gives abyss 2, floor
                        // 10.
                        var isCleared = floor >= roomAbyss.levelCount;
                        var abyssNumber = (isCleared) ? (abyssNo + 1) : abyssNo;
                        var abyssRankingText = GetAbyssRankingText(abyssNumber);
                        var abyssFloor = (isCleared) ? roomAbyss.levelCount : floor + 1;
                        FieldProgressText.SetText(abyssRankingText, abyssFloor);
                        break;
                }
            }

            var portrait = myself.worldUserPortrait.Value;
            _accountIcon = IconPool.Instance.Get<AccountIcon>("AccountIcon");
            _accountIcon.Init(portrait);
            // SetParent with worldPositionStays false lets the icon take the slot's local layout.
            _accountIcon.transform.SetParent(AccountIconSlot, false);
            _accountIcon.TouchPanel.SetActive(false);
            Level.SetText(Contexts.Meta.TextService.Get("LEVEL", Contexts.World.worldHeroGrowthLevel.Value));
        }

        /// <summary>
        /// 지역 랭킹 업데이트
        /// </summary>
        /// <param name="category"></param>
        /// <param name="ranker"></param>
        /// <param name="rowIndex"></param>
        /// <param name="mySelf"></param>
        /// <param name="rankType"></param>
        public void Init(string category, RankQueryRank.Rank ranker, int rowIndex, bool mySelf = false, RankType rankType = RankType.Default)
        {
            _plGaUID = ranker.plGaUID;
            _rank = ranker.rank;
            _category = category;
            _mySelf = mySelf;
            _score = ranker.score;
            _rowIndex = rowIndex;
            _rankType = rankType;
            
            AddEntity();
            Setting();
            SetArenaScore(ranker.score.ToString());
        }
        
        private void AddEntity()
        {
            var socialUserE = GetSocialUserEntity(_plGaUID);
            // If no social entity exists for the id, no listener is added and no player-info
            // updates will arrive.
            socialUserE?.AddWorldSocialPlayerInfoListener(this);
        }
        
        private void Setting()
        {
            // Setting also runs from the listener callback, so previously placed pooled icons are
            // returned first. Without this they would stack in the slots.
            this.CleanUpAccountIcon();
            this.CleanUpRegionIcon();
            SettingRankIcon(_rank);
            var show = SettingRegionIcon(_category);
            Rank.text = _rank.ToString();
            var socialEntity = Contexts.World.GetSocialUserEntity(_plGaUID);
            // Setting reads socialEntity directly, so it needs a social entity to exist for
            // _plGaUID.
            Nickname.text = socialEntity.SocialNickname;
            if (show || _rankType == RankType.Arena)
            {
                ScoreObj.SetActive(true);
                FieldObj.SetActive(false);
                
                if (_rankType == RankType.Arena)
                {
                    var myId = Contexts.World.GetUserIDSelf();
                    // The local player's own row uses their current Arena party. Other rows use
                    // the enemy party found through the party sub id on the social entity.
                    if (_plGaUID == myId)
                    {
                        var arenaParty = Contexts.WorldInstService.GetUserParty("Arena");
                        ScoreValue.text =  Contexts.WorldUnitHelperService.GetPartyPower(arenaParty).FormattedStr(FFInteger.FormatType.FirstShorCut);
                    }
                    else
                    {
                        var arenaPartyID = Contexts.WorldInstService.GetEnemyPartyID("Arena", socialEntity.worldSocialPartySubID.Value);
                        var enemyParty = Contexts.WorldInstService.GetEnemyParty(arenaPartyID);
                        ScoreValue.text =  Contexts.WorldUnitHelperService.GetPartyPower(enemyParty).FormattedStr(FFInteger.FormatType.FirstShorCut);
                    }
                }
                else
                {
                    ScoreValue.text = _score.FormattedStr(FFInteger.FormatType.NoRoundWithComma);
                }
            }
            else
            {
                ScoreObj.SetActive(false);
                FieldObj.SetActive(true);

                switch (_category)
                {
                    case "ECLIPSE":
                    {
                        break;
                    }
                    case "FIELD":
                    {
                        var zone = socialEntity.SocialFieldZone;
                        FieldProgressText.SetText("STAGE_NUM", zone.Area.area, zone.Wave);
                        break;
                    }
                    case "ABYSS":
                    {
                        // For the abyss category the score encodes abyss and floor together; see
                        // GetAbyssFloorNumber.
                        var floorNumber =GetAbyssFloorNumber(_score);
                        var abyssNumber = floorNumber.Item1;
                        var abyssFloor = floorNumber.Item2;
                        var abyssRankingText = GetAbyssRankingText(abyssNumber);
                        FieldProgressText.SetText(abyssRankingText, abyssFloor);
                        break;
                    }
                }
                
               
            }

            var portrait = socialEntity.SocialPortrait;
            _accountIcon = IconPool.Instance.Get<AccountIcon>("AccountIcon");
            _accountIcon.Init(portrait);
            _accountIcon.transform.SetParent(AccountIconSlot, false);
            if (!_mySelf)
            {
                _accountIcon.TouchPanel.SetActive(false);
            }
            else
            {
                _accountIcon.TouchPanel.SetActive(false);
            }
            Level.SetText(Contexts.Meta.TextService.Get("LEVEL", socialEntity.SocialHeroLevel));  

            // MySelf is optional in the prefab. When present it marks the row whose id matches the
            // local player.
            if (MySelf!=null)
            {
                var myself = Contexts.World.GetUserIDSelf();
                MySelf.SetActive(myself == _plGaUID);
            }
        }
        
        public void OnClickAccountIconButton()
        {
            OnClickAccountIconButton(_plGaUID);
        }

        /// <summary>
        /// Splits the score by levelCount of RoomAbyss row 1, treating an exact multiple as the top
        /// floor of the previous abyss. Example with levelCount 10: 23 gives abyss 2, floor 3; 20
        /// gives abyss 1, floor 10; 0 gives abyss -1, floor 10. levelCount must be non-zero.
        /// </summary>
        private Tuple<int, int> GetAbyssFloorNumber(long score)
        {
            var roomAbyss = Contexts.Meta.GD.Get<RoomAbyss>(1);
            var abyssNumber = (int)(score / roomAbyss.levelCount);
            var abyssFloor = (int)(score % roomAbyss.levelCount);
            if (score % roomAbyss.levelCount == 0)
            {
                abyssNumber--;
                abyssFloor = roomAbyss.levelCount;
            }

            return new Tuple<int, int>(abyssNumber, abyssFloor);
        }
        
        /// <summary>
        /// Maps abyss numbers 0 to 4 to five text keys. Any other number, including -1, returns an
        /// empty string.
        /// </summary>
        private string GetAbyssRankingText(int abyssNumber)
        {
            var abyssRankingText = string.Empty;
            if (abyssNumber == 0)
            {
                abyssRankingText = "Office_Ranking_String_14";
            }
            else if (abyssNumber == 1)
            {
                abyssRankingText = "Office_Ranking_String_15";
            }
            else if (abyssNumber == 2)
            {
                abyssRankingText = "Office_Ranking_String_16";
            }
            else if (abyssNumber == 3)
            {
                abyssRankingText = "Office_Ranking_String_17";
            }
            else if (abyssNumber == 4)
            {
                abyssRankingText = "Office_Ranking_String_18";
            }

            return abyssRankingText;
        }

        public void OnClickAccountIconButton(string plGaUID)
        {
            var myId = Contexts.World.GetUserIDSelf();
            var socialUserE = Contexts.World.GetSocialUserEntity(plGaUID);
            // mySelf is computed before the popup loads, so the callback branches on a fixed
            // value. The own id gets the variant with all buttons deactivated.
            var mySelf = (myId == plGaUID);
            UIOpener.OpenMenuUI("ui_friend", "FriendUserInfoPopup", go =>
            {
                var popup = go.GetComponent<UserInfoPopup>();
                if (mySelf)
                {
                    popup.UserInfoPopupAllButtonDeactive(socialUserE.worldSocialPlGaUID.Value);
                }
                else
                {
                    popup.Init(socialUserE.worldSocialPlGaUID.Value);
                }
            });
        }

        private void SettingRankIcon(int rank)
        {
            // If any of the three medal objects is unassigned, no medal state is changed.
            if (Rank1 == null || Rank2 == null || Rank3 == null) return;
            Rank1.SetActive(false);
            Rank2.SetActive(false);
            Rank3.SetActive(false);
            // All three medals are hidden first, so at most one stays visible, and only for ranks
            // 1 to 3.
            if (rank == 1)
            {
                Rank1.SetActive(true);
            }
            else if (rank == 2)
            {
                Rank2.SetActive(true);
            }
            else if (rank == 3)
            {
                Rank3.SetActive(true);
            }
        }

        private bool SettingRegionIcon(string category)
        {
            GameEnums.Region region = GameEnums.Region.NONE;
            // The return value doubles as the score-versus-progress switch used by both InitSelf
            // and Setting. The icon prefab path is built from the parsed region name.
            var show = Enum.TryParse(category, out region);
            if (show)
            {
                _regionIcon = SPAPool.GetUI("ui_villageoffice", $"RankingRegionIcon/RegionIcon_{region}", RegionIconSlot);
                _regionIcon.gameObject.SetActive(true);
            }
            return show;
        }

        private void CleanUpAccountIcon()
        {
            if (_accountIcon == null)
            {
                return;
            }
            // Detaches the icon before returning it to the pool. The field is then nulled so a
            // second cleanup does nothing.
            _accountIcon.transform.SetParent(null, false);
            GameObjectPool<string, Icon>.Return(_accountIcon);
            _accountIcon = null;
        }

        private void CleanUpRegionIcon()
        {
            if (_regionIcon != null)
            {
                SPAPool.Return(ref _regionIcon);
            }
        }

        private void CleanUpEntity()
        {
            // Rows never given an id, including ones filled by InitSelf, have no listener to
            // remove.
            if (string.IsNullOrEmpty(this._plGaUID))
            {
                return;
            }
            var socialUserE = GetSocialUserEntity(this._plGaUID);
            if (socialUserE!=null && socialUserE.hasWorldSocialPlayerInfoListener == true)
            {
                socialUserE.RemoveWorldSocialPlayerInfoListener(this);
            }
        }
        
        /// <summary>
        /// CleanUp runs on both disable and destroy, releasing pooled icons and the listener
        /// whenever the row goes inactive.
        /// </summary>
        private void OnDisable()
        {
            CleanUp();
        }

        private void OnDestroy()
        {
            CleanUp();
        }

        public void CleanUp()
        {
            CleanUpAccountIcon();
            CleanUpRegionIcon();
            CleanUpEntity();
            _rectTransform = null;
        }

        //World Objservers
        private WorldEntity GetSocialUserEntity(string plGaUID)
        {
            return Contexts.World.GetSocialUserEntity(plGaUID);
        }

        /// <summary>
        /// Any player-info change on the watched entity rebuilds the whole row through Setting.
        /// </summary>
        public void OnWorldSocialPlayerInfo(WorldEntity entity, PlayerInfo value)
        {
            this.Setting();
        }

        /// <summary>
        /// 스크롤 뷰
        /// </summary>
        public int RowIndex
        {
            get => _rowIndex;
            set => _rowIndex = value;
        }

        public RectTransform RectTransform
        {
            get
            {
                // Fetched lazily and cached. CleanUp clears the cache, so the next access fetches
                // the component again.
                if (_rectTransform == null)
                {
                    _rectTransform = GetComponent<RectTransform>();
                }
                return _rectTransform;
            }
        }

        // ArenaScore
        public GameObject ArenaScore;
        public Text TxtArenaScore;

        /// <summary>
        /// ArenaScore and TxtArenaScore must be assigned, since this runs on every Init.
        /// </summary>
        private void SetArenaScore(string score)
        {
            if (_rankType != RankType.Arena)
            {
                ArenaScore.SetActive(false);
            }
            else
            {
                ArenaScore.SetActive(true);
                TxtArenaScore.text = score;
            }
            
        }
    }
}
