/*
 * Content features that can be opened; none has an explicit value, so each takes its position.
 */
namespace FF.GameOpera.JsonObject {
	using FF;
	using FF.Backend;

	public enum ContOpenFeat {

		ShopSubscr,
		ShopVaryPrice,
		ArenaRewardBot,
		ArenaLoop,
		MailToAll,
		AsmtV2,
		AsmtQuestTabV2,
		GDTimedDgn,
		GDNightmare,
		GDEclipseSeason,
		GDGameDay,
		GDShopPrd,
		GDShopPageRefresh,
		GDShopPass,
		GDGachaRegionOpen,
		GDGachaPickupLimit,
		GDGachaLimit,
		GDMarketSetRefresh,

		/// <summary>
		/// NULL_VAL sits mid-list at 18, so the features after it have higher values, and inserting
		/// any earlier member shifts them all.
		/// </summary>
		NULL_VAL,
		RoomIncident,
		OpenCDgn,
		ConsumeGold,
		Daily,
		QUEST_POINT,
		ChattingChannel,

	}
}
