/*
 * Static shortcuts that open a fixed menu prefab from a fixed asset bundle through
 * UIOpener.OpenMenuUI. Where a menu needs a starting state, the callback fetches the component
 * from the opened GameObject and selects a tab. For the village market, the callback also plays a
 * sound effect and switches the background music.
 */
using BGMPlayer = Sound.BGMPlayer;
using AudioController = Controllers.AudioController;
using Market = UI.Market.Market;
using UnityEngine;
using UI;
using FF;
using GameData;
using UI.Arena;
using UI.Village.Market;
using UnityEngine.SceneManagement;

namespace FF
{
    /// <summary>
    /// 임시 네비게이터입니다.
    /// </summary>
    public static class UITempNavigator
    {
        // 상점 보석 탭 오픈
        public static void Shortcut_ShopJewelTab()
        {
            UIOpener.OpenMenuUI("ui_market", "MarketTab_02", (GameObject go) =>
            {
                var market = go.GetComponent<Market>();
                // If the prefab has no Market component, the menu stays open without a preset tab.
                if (market != null)
                {
                    market.Initialized(Market.MainTabType.Ordinary, Market.SubTabType.Jewel);
                }
            });
        }

        // 마을 상점 코인 오픈
        public static void Shortcut_VillageMarketCoinTab()
        {
            UIOpener.OpenMenuUI("ui_villagemarket", "VillageMarket", (GameObject go) =>
            {
                var villageMarket = go.GetComponent<VillageMarket>();

                // Scroll Location 변경.
                villageMarket.Initialize(ShowVillageScroll);

                // 코인탭으로 강제 시작.
                villageMarket.CoinMarketToggle.SetToggleState(UI.BaseAnimationToggleComponents.ToggleState.Selected);

                // The sound changes run inside the callback after the tab is set, so they play
                // only once the market has opened.
                AudioController.PlaySFX("UI_PUB");
                BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.VILLAGE_MARKET);
            });
        }

        private static void ShowVillageScroll(bool show)
        {
        }

        // 마을 우편함 오픈
        public static void Shortcut_MailBox()
        {
            // No setup is needed, so the overload with an empty callback is used.
            UIOpener.OpenMenuUI("ui_mailbox", "Mailbox");
        }

        // 인시던트 던전 오픈
        public static void Shortcut_DungeonIncident()
        {
            UIOpener.OpenMenuUI("ui_incident", "Dungeon");
        }
    }
}
