using Entitas;
using FF.GameOpera.JsonObject;


namespace World.Asmt
{
    public class SingleUpdateSelfSystem : ReactiveSystem<WorldEntity>
    {
        public SingleUpdateSelfSystem( Contexts contexts )
            : base( contexts.world )
        {
        }


        protected override ICollector<WorldEntity> GetTrigger( IContext<WorldEntity> context )
        {
            return context.CreateCollector( WorldMatcher.AllOf( WorldMatcher.WorldContOpenOpenID, WorldMatcher.WorldContOpenPlayCount, WorldMatcher.WorldContOpenAsmtMisCnt ) );
        }


        protected override bool Filter( WorldEntity entity )
        {
            ContOpenInst contOpenInst;
            if ( !entity.hasWorldContOpenOpenID )
                return false;
            // An entity without a matching quest instance is dropped before the asmt lookup, which
            // needs cmTypeID from that instance.
            if ( !Contexts.World.worldQuestInsts.coInstsDic.TryGetValue( entity.worldContOpenOpenID.Value, out contOpenInst ) )
                return false;

            var asmt = Contexts.GameData.Get<GameData.JsonObject.Asmt>( contOpenInst.oContOpen.cmTypeID );
            // The open ID was already checked above, so the other two components and a Limit type
            // asmt decide the result.
            return entity.hasWorldContOpenOpenID &&
                   entity.hasWorldContOpenPlayCount &&
                   entity.hasWorldContOpenAsmtMisCnt &&
                   null != asmt && // NOTE: tbl_contents 정보가 변경되어, contents 단계에서 오류 발생하는 경우는... content 와 asmt 정보를 정리하고 리셋해서, 갱신해 줘야 함.
                   GameEnums.AsmtType.Limit == asmt.Type;
        }


        protected override void Execute( System.Collections.Generic.List<WorldEntity> entities )
        {
            foreach ( WorldEntity e in entities ) {
                var challengeState = e.GetContOpenAsmtState();
                var ctx = Contexts.World.CalcAsmtState( e );
                // The state component is replaced only when the state actually changed, so its
                // listeners do not fire on an unchanged state.
                if ( ctx.asmtState != challengeState ) {
                    // UI 에서 체크 버튼(챌린지 확인 후, 보상 달성) 활성화 / 비활성화 시 사용 목적이라, UnitUpgradeAvail 내용은 추가하지 않음
                    e.ReplaceWorldContOpenAsmtState( ctx.asmtState );
                }

                // The count is replaced on every pass, even when the state stays the same.
                e.ReplaceWorldContOpenAsmtCount( ctx.currCnt, ctx.maxCnt ); // 최종 갱신	
            }
        }
    }
}
