/*
 * Prefixes for badge keys; the '#'-separated segments are fixed, so changing one changes every key
 * built from it.
 */
namespace FF.Badge {
	using FF;
	using FF.Backend;

	public static class Const {

		/// <summary>
		/// Context, DB連携中に使うプレフィクス
		/// </summary>
		public const string CONCERT_REGION_PREFIX          = "c#gallery#better_relic#region#";

		/// <summary>
		/// Storage, クライアントだけで使うプレフィクス
		/// </summary>
		public const string EMBASSY_REGION_LVUP_PREFIX     = "c#embassy#reg_lvup#avail#region#";
		/// <summary>
		/// Differs from the region level-up prefix only in its second segment, sk_lvup in place of
		/// reg_lvup.
		/// </summary>
		public const string EMBASSY_SKILL_LVUP_PREFIX      = "c#embassy#sk_lvup#avail#region#";

	}

}
