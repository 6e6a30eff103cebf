using System;
using System.Collections.Generic;
using UnityEngine;

namespace FF.Res
{
  /// <summary>
  /// One change of player game info from the server: routing keys, one value slot and log data.
  /// </summary>
  [Serializable]
  public class WIChange
  {
    [Serializable]
    public class Crn
    {
      public long now;
      public long added;
      public long spent;
    }

    /// <summary>
    /// Activity value as an id plus a count.
    /// </summary>
    [Serializable]
    public class Activity
    {
      public string id;
      public int num;
    }

    [Serializable]
    public class UnitMap
    {
      public string id;
      public bool active;
      public bool receive;
    }

    /// <summary>
    /// Currency change. crn holds now, added and spent, and delta is the net change.
    /// </summary>
    [Serializable]
    public class DeltaCrn
    {
      public Crn crn;
      public long delta;
    }

    [Serializable]
    public class Item
    {
      public int now;
      public int added;
      public int spent;
      public double lastAddDate;
      public bool newAdded;
    }

    /// <summary>
    /// Item change with the same pattern, using int counts.
    /// </summary>
    [Serializable]
    public class DeltaItem
    {
      public Item item;
      public int delta;
    }

    [Serializable]
    public class DeltaColdGear
    {
      public string cgID;
      public int delta;
    }

    [Serializable]
    public class DeltaColdRelic
    {
      public string crID;
      public int delta;
    }

    [Serializable]
    public class ValVIP
    {
      public int oldLv;
      public int newLv;
      public int oldPt;
      public int newPt;
    }

    [Serializable]
    public class LogData
    {
      // 무슨 일에 의해 변화했는지 확인하기 위한 문자열.
      // 참고로 서버에서 같은 문자열을 공유함.
      public string rsn;
      public string add_rsn;
    }

    //-------- 키

    // 동시에 여러 키(valKeys)가 전달될 경우,
    // 리스트에 순서대로 첫번째 키가 표현하는 version값을 증가시킨다.
    // 더 많은 정보가 필요하면 valKeys 리스트에 추가하면 된다.
    // 같은 이유로 CliSvr 에서는 VflagOnes의 가장 마지막 값에 대해 '컨테이너'의  updated date를 수정한다.
    //
    // 이 때 언제나 first element는 정확한 대상에 대한 것이어야 한다.
    // 상황에 따라 second 또는 third element는 추가 정보로 가벼운 이벤트 처리를 위해 사용된다.
    //
    // [주의]
    // 키 문자열은 try_type_parse_2으로 파싱됨. 슬래시가 들어 있는 문자열 리터럴을 지정하면 파싱 안 됨.
    public List<string> keys;

    //-------- 값

    public Activity valObj; // 활동력
    public UnitMap mapObj;
    public DeltaCrn deltaCrn;
    public DeltaItem deltaItem;
    public DeltaColdGear deltaColdGear;
    public DeltaColdRelic deltaColdRelic;
    public ValVIP valVip;

    public Unit valUnit;
    public Gear valGear;
    public Relic valRelic; // Gallery means Relics
    public FF.Types.Valu.ValuObj valValu;
    public MsgState valMsgSt;
    public Message valMsg;

    public Shop.Subscr valShopSubscr;
    public Shop.Pass valShopPass;
    public Shop.ShopPrd valShopPrd;

    public ContOpen.ShopPassReq valCOSPR;
    public ContOpen.COInst valCOInst; // a content-open instance as the login's contopen.arrInsts describes it

    [SerializeField]
    private long valInt;
    /// <summary>
    /// The cast truncates longs outside int range. For example, 4294967297 reads as 1. Use ValInt64
    /// when the value may exceed int.
    /// </summary>
    public int ValInt32 { get { return (int)this.valInt; } }
    public long ValInt64 { get { return this.valInt; } }

    public double valFloat;
    public string valString;

    ///<c>fd_val_keys = 'badge/defer/:id'</c> 가지는
    ///각각 그 자체로서 id인 Nell 배지, Flesh 배지, ... 의 값.
    public Badge.Alert valBadgeAlert;
    /// <summary>
    ///<c>fd_val_keys = 'cont/defer'</c> 에 대한 값.<para></para>
    ///새로 오픈된 컨텐츠 목록. 팝업 보여지기 전에 컨텐츠가 오픈된 경우 이전 상태가 로컬에 유지돼 따로 저장해 둬야 함.
    ///</summary>
    public Badge.Alert valBadgeContDefer;

    //~val keys

    public LogData logData;

    // [IMPORTANT]
    // In general, a change from the server means that one or more
    // player game info changed. In that case this flag is false,
    // i.e, don't skip.
    //
    // This flag is set when a change hasn't changed the game info;
    // e.g, 'skip'.
    public bool skipLog;

    /// <summary>
    /// A null keys list gives an empty string. For example, ["a","b"] gives "a,b".
    /// </summary>
    public string StrKeys
    {
      get { return this.keys == null ? "" : string.Join(",", this.keys); }
    }
  }
}
