using System;
using System.Collections.Generic;

namespace FF.Res
{
  /// <summary>
  /// Disassembly reply, listing the values gained.
  /// </summary>
  [Serializable]
  public class UnitDisassem : FuncResBase
  {
    public List<AddValuResult> addValuResults;
  }

  /// <summary>
  /// Unit to enchant item conversion. Materials come back as AddValuResult, and enchant resources
  /// come back as ValuObj.
  /// </summary>
  [Serializable]
  public class UnitToEnchantItem : FuncResBase
  {
    public List<AddValuResult> addValuResults; // 획득한 재료
    public List<FF.Types.Valu.ValuObj> enchantItemValus; // 획득한 마력주입용 자원
  }

  /// <summary>
  /// Unit reset reply, with the unit after reset.
  /// </summary>
  [Serializable]
  public class UnitResetUnit : FuncResBase
  {
    public Unit unit;
    public List<AddValuResult> addValuResults; // 획득한 재료
  }

  [Serializable]
  public class UnitCreateHashtag : FuncResBase
  {
    public string unitGuid;
    public string newHashtag;
  }

  /// <summary>
  /// Hashtag replacement at tagNo, returning both new and old text.
  /// </summary>
  [Serializable]
  public class UnitReplaceHashtag : FuncResBase
  {
    public string unitGuid;
    public int tagNo;
    public string newHashtag;
    public string oldHashtag;
  }

  /// <summary>
  /// Hashtag revert at tagNo, returning the restored text.
  /// </summary>
  [Serializable]
  public class UnitRevertHashtag : FuncResBase
  {
    public string unitGuid;
    public int tagNo;
    public string revertedHashtag;
  }

  /// <summary>
  /// Level up reply, with the levels before and after.
  /// </summary>
  [Serializable]
  public class UnitLevelUp : FuncResBase
  {
    public string unitGuid;
    public int oldLv;
    public int newLv;
  }

  /// <summary>
  /// Upper passive skill level up. nextLevel is the resulting level.
  /// </summary>
  [Serializable]
  public class UnitUpperPassiveSkillLevelUp : FuncResBase
  {
    public string unitGuid;
    public int nextLevel;
  }


  /// <summary>
  /// Ascend reply. Each Result covers one unit used in the merge.
  /// </summary>
  [Serializable]
  public class UnitAscendV2 : FuncResWithAddValuRes
  {
    [Serializable]
    public class Result
    {
      public string baseUnitGuid;
      public string newTypeID;
      public List<FF.Types.Valu.ValuObj> disassemValus; // 분해로 환급되어서 얻은 자원들/아이템들
    }

    // 각각 합성에 사용한 유닛들에 대한 결과
    // 유닛을 뽑는 액션(Unit_Ascend_V2_1)과 그 유닛을 초월시키는 액션(Unit_Ascend_V2_2)을
    // 한 번의 게임정보 변화 패킷에 처리하려다 보니 갑작스럽게 이렇게 됐고 당연히 조만간 뜯어 고쳐질 예정임. 현재는 Stopgap.
    public List<Result> results;

    // 베이스 유닛이 착용한 기어 중 free slot이 비어 있을 경우 unequip하고, 그 unit의 인벤토리에 자동으로 추가해준다.
    // 이 방식은 hack이라 추후 변경 필요.
    public List<AddValuResult> matUnitEquipGears;
  }

  /// <summary>
  /// Unit convert reply, returning the new faction.
  /// </summary>
  [Serializable]
  public class UnitConvert : FuncResBase
  {
    public string unitGuid;
    public string faction;
  }
}
