using System;
using System.Collections.Generic;
using UnityEngine;

using FF.Types.Valu;
using FF.Types.WorldState;

namespace GameData.JsonObject
{

/// <summary>
/// Assignment row covering quests, achievements and feats, keyed by string id and sorted into
/// per-type sub-lists when the table loads.
/// </summary>
[Serializable]
public class Asmt : BaseGenWithStringID< Asmt >
{
    public GameEnums.AsmtType Type
    {
        get
        {
            // NULL_VAL doubles as the "not parsed yet" marker, so a type string that fails to
            // parse is parsed again on every read.
            if ( _type == GameEnums.AsmtType.NULL_VAL )
            {
                GameEnums.AsmtType enumTmp;
                _type = Enum.TryParse( type, out enumTmp ) ? enumTmp : GameEnums.AsmtType.NULL_VAL;
            }
            return _type;
        }
    }

    public bool IsQuest
    {
        // Only the "single" type counts as a quest, even though other types also carry a single
        // mission.
        get { return ( Type == GameEnums.AsmtType.single ); }
    }

    public MissionData Mission
    {
        get { return _mission; }
    }

    public List< MissionObj > FeatMissions
    {
        get { return missions; }
    }

    public bool IsFeatSingleMission
    {
        // Throws if missions is null, which is the case for rows that are not feats.
        get { return ( FeatMissions.Count == 1 ); }
    }

    public MissionObj FeatSingleMission
    {
        // Throws when the list is empty, so check IsFeatSingleMission or the count first.
        get { return FeatMissions[ 0 ]; }
    }

    public MissionData FeatFirstMissionForText
    {
        get { return _featFirstMissionForText; }
    }

    /// <summary>
    /// Falls back to the text id "ASFE_" plus the row id when mistxt is empty, e.g. id "a01" gives
    /// "ASFE_a01".
    /// </summary>
    public string FeatDescTextID
    {
        get { return ( string.IsNullOrEmpty( mistxt ) ) ? "ASFE_" + id
                                                        : mistxt;
        }
    }

    /// <summary>
    /// Pairs a mission with its instruction text id and goto target so the UI can read them
    /// together.
    /// </summary>
    [ Serializable ]
    public class MissionData
    {
        public MissionObj obj;
        public string     text;
        public string     misGoto;

        public string LV
        {
            // Throws if obj or its cond was never filled in.
            get { return obj.cond.lv; }
        }

        public Int64 RVInt
        {
            get { return obj.cond.rvInt; }
        }

        public override string ToString()
        {
            return string.Format( "Mission:{0} Text:{1}", obj, text );
        }
    }
    
    /// <summary>
    /// Runs after every table has loaded, so each row builds only the wrapper that suits its type.
    /// </summary>
    public override void Customize( IGameData gameData )
    {
        base.Customize( gameData );
        switch ( Type )
        {
            // Single-mission types wrap the one mission, and Mission stays null for every other
            // type.
            case GameEnums.AsmtType.single:
            case GameEnums.AsmtType.achieve:
            case GameEnums.AsmtType.storybook:
            case GameEnums.AsmtType.evtachi:
            case GameEnums.AsmtType.nbachi:
                _mission = new MissionData { obj = mission, text = mistxt, misGoto = strMisGoto };
                break;
            
            // Feat rows need at least one entry in missions, or indexing [0] throws here at load
            // time.
            case GameEnums.AsmtType.featachi:
                _featFirstMissionForText = new MissionData { obj = missions[ 0 ], text = FeatDescTextID, misGoto = strMisGoto };
                break;
        }
    }

    /// <summary>
    /// Puts each row in the sub-list for its parsed type; rows whose type fails to parse appear in
    /// no sub-list.
    /// </summary>
    public override void StaticSetupTableCache( DataTable< Asmt > dt )
    {
        base.StaticSetupTableCache( dt );
        foreach ( Asmt data in dt.GetRows() )
        {
            GameEnums.AsmtType enumVal;
            if ( Enum.TryParse( data.type, out enumVal ) )
                dt.GetSubList( enumVal ).Add( data );
        }
    }

    /// <summary>
    /// Assignment 의 종류
    /// </summary>
    [ SerializeField ] private string type; // _type으로 public wrapping

    /// <summary>
    /// Assignment의 분류
    /// </summary>
    public string tab;

    /// <summary>
    /// 단일 미션 보유
    /// </summary>
    [ SerializeField ] private MissionObj mission; //        _mission으로 public wrapping

    /// <summary>
    /// 단일 미션 지시문 텍스트 ID 보유
    /// </summary>
    [ SerializeField ] private string mistxt; //   _mission으로 public wrapping

    /// <summary>
    /// 단일 미션 목표 보유
    /// </summary>
    [ SerializeField ] private string strMisGoto; //   _mission으로 public wrapping

    /// <summary>
    /// 필요 ID 배열
    /// 모든 ID에 대해서 RegionUnlockState 가 등록되어 있어야 함
    /// AND 조건으로 동작
    /// 리스트 길이 0일 경우 잠금 없음
    /// </summary>
    public List< string > reqUnlockIDs;

    /// <summary>
    /// 단일/달성 등 단일 미션 보유인 경우 미션 보유, 아니면 null
    /// </summary>
    private MissionData _mission;

    /// <summary>
    /// 업적이면 필수  != null
    /// 아니면 null
    /// </summary>
    [ SerializeField ] private List< MissionObj > missions;

    /// <summary>
    /// 업적 분류 (AsmtAchieveGroup ID)
    /// </summary>
    public string achiGroup;

    /// <summary>
    /// grp안의 ach 순서
    /// 0 부터 시작
    /// </summary>
    public int achiNo;

    /// <summary>
    /// 로그 번호
    /// 0 이하의 값: 없음(다른 처지 사용 X)
    /// </summary>
    public int logNo;

    /// <summary>
    /// ASFE용 미션 텍스트 보조
    /// </summary>
    private MissionData _featFirstMissionForText;

    /// <summary>
    /// 보상 row 로 받는 배열
    /// 테이블 로딩할 때 ValuObj(LINK) 에 사용됨
    /// </summary>
    public List< ValuObj > rewValus;

    /// <summary>
    /// 보상 Asm 포인트 
    /// </summary>
    public int rewPoint;

    /// <summary>
    /// NULL_VAL here marks Type as not yet parsed.
    /// </summary>
    private GameEnums.AsmtType _type = GameEnums.AsmtType.NULL_VAL;
    
}
}
