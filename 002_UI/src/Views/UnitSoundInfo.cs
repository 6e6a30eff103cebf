using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using FF.EntitasBase.ViewInterface;
using GameData.JsonObject;
using UnityEngine;

namespace Views
{
    /*
   *
   * 유닛별 사운드 정보 설정 / 실시간으로 해당 유닛의 사운드ID를 랜덤으로 재생해야하는 특성을 가지고 있다.
   * 예) Warchief가 죽는 경우는 테마1, 2, 4에서 나오고 죽을 때 사운드 재생은 해당테마중 하나로 재생해야한다.
   *   
  */
    [DisallowMultipleComponent]
    public class UnitSoundInfo : MonoBehaviour, IUnitSoundInfo
    {
        private string _unitID;

        private Dictionary<GameEnums.UnitSpineEvent, List<string>> _dicSoundIDs =
            new Dictionary<GameEnums.UnitSpineEvent, List<string>>();

        //Unit 정보 설정
        public void Init(Unit gdUnit)
        {
           // Skips rebuilding when the same unit is set again; the comparison goes through
           // ObscuredString.
           if ((ObscuredString)_unitID == gdUnit.id_s)
               return;
           
           _unitID = gdUnit.id_s;
           
           // Fills an entry for every cached spine event, so GetSoundID can index directly; before
           // Init it throws KeyNotFoundException.
           foreach (GameEnums.UnitSpineEvent value in GameConsts.UnitSpineEventCache.Values)
           {
               _dicSoundIDs[value] = GetUnitSoundIDs(gdUnit, value.ToString());
           }
        }

        /// 스파인 이벤트별 사운드ID 리턴.
        public string GetSoundID(GameEnums.UnitSpineEvent spineEvent)
        {
            // The list may be null when no sound set defines the event.
            var ids = _dicSoundIDs[spineEvent];

            // Null or empty lists give an empty ID. Random.Range with ints excludes the upper
            // bound, so with 3 IDs it picks index 0 to 2.
            if(ids is {Count: not 0})
                return ids[Random.Range(0, ids.Count)];

            return string.Empty;
        }

// 사운드ID 리스트로 반환
        private List<string> GetUnitSoundIDs(Unit gdUnit, string category)
        {
            // With no '/', index is -1 and the whole path is used as the name.
            var index = gdUnit.prefabPath.LastIndexOf('/');
            var soName = gdUnit.prefabPath.Substring(index + 1).Trim();
            
            // 프리팹 네임으로 SO 찾기.
            var unitSoundSo = Contexts.Meta.AssetService.GetStaticSO<Sound.SO.UnitSoundSO>("sound", $"UnitSoundSOs/{soName}");

            // Looked up from most specific to least: by prefab name, then prefab group, then the
            // NORMAL_MOB set; the first asset that has the category wins, even if its list is
            // empty.
            if (unitSoundSo != null && unitSoundSo.values.ContainsKey(category))
                return unitSoundSo.values[category];

            // 프리팹 그룹네임으로 찾기
            unitSoundSo = Contexts.Meta.AssetService.GetStaticSO<Sound.SO.UnitSoundSO>("sound", $"UnitSoundSOs/{gdUnit.PrefabGroup}");

            if (unitSoundSo != null && unitSoundSo.values.ContainsKey(category))
                return unitSoundSo.values[category];

            // 일반몹 사운드 
            unitSoundSo = Contexts.Meta.AssetService.GetStaticSO<Sound.SO.UnitSoundSO>("sound", "UnitSoundSOs/NORMAL_MOB");

            if (unitSoundSo != null && unitSoundSo.values.ContainsKey(category))
                return unitSoundSo.values[category];

            // Null means none of the three sets has this event.
            return null;
        }
    }
}
