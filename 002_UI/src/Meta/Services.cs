/*
 * A fixed bundle of the ten meta services. It is built once and handed to MetaSystems, whose
 * registration systems copy each field into the meta context. All fields are readonly, so the set
 * cannot change after construction.
 */
namespace Meta {
    public class Services {
        public readonly IViewService View;
        public readonly IEntityService Entity;
        public readonly ITimeService Time;
        public readonly GameDataService GameData;
        public readonly LocalConfigService LocalConfig;
        public readonly TextService Text;
        public readonly FontService Font;
        public readonly IRandomService Random;
        public readonly IUnityAssetService Asset;
        public readonly IViewConstantService ViewConstant;

        /// <summary>
        /// The parameters take local config before game data, which differs from the field order
        /// above, so positional calls must follow this list.
        /// </summary>
        public Services(IViewService view, IEntityService entity, ITimeService time, LocalConfigService localConfig, GameDataService gameData, TextService text, FontService font, IRandomService random, IUnityAssetService asset, IViewConstantService viewConstant) {
            View = view;
            Entity = entity;
            Time = time;
            LocalConfig = localConfig;
            GameData = gameData;
            Text = text;
            Font = font;
            Random = random;
            Asset = asset;
            ViewConstant = viewConstant;
        }
    }
}
