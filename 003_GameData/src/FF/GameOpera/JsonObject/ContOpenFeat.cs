namespace FF.GameOpera.JsonObject {
	using FF;
	using FF.Backend;

	/// <summary>
	/// NULL_VAL is kept last. New features go before it, so NULL_VAL stays the sentinel.
	/// </summary>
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

		NULL_VAL,
		RoomIncident,
		OpenCDgn,
		ConsumeGold,
		Daily,
		QUEST_POINT,
		ChattingChannel,
		InciDungeons = GDTimedDgn,
		SHOP = GDShopPrd,
		Assault = GDTimedDgn,
		ShopPrd = GDShopPrd,
		TDAssaultClash = GDTimedDgn,
		CLASH_INCIDENT = GDTimedDgn,
		MAIL = MailToAll,
		ASMT = AsmtV2,
		Shop = GDShopPrd,
		Arena = ArenaLoop,
		GachaRecordRgn = GDGachaRegionOpen,
		GachaPickupLimitRecords = GDGachaPickupLimit,
		ShopPass = GDShopPass,
		Shop_PageRefresh = GDShopPageRefresh,
		Asmt_v2 = AsmtV2,
		Nightmare = GDNightmare,
		AssaultClash = GDTimedDgn,
		RAC_ASSULT_SMALL = GDTimedDgn,
		OpenMail_MailtoAll = MailToAll,
		OpenShop = GDShopPrd,
		TimedDgn = GDTimedDgn,

	}
}
