/*
 * Displays one region synergy as an icon, a member count and an effect grade, and opens a popup
 * listing the effects that count reaches. Init must run before a click does anything, because the
 * click handler returns while no region is set. OnClickEvent raises ClickEvent, which
 * RegionEffectBoard points at OnClickRegionEffectPanel.
 */
using System.Linq;
using FF;
using FF.Types;
using GameData.JsonObject;
using Meta;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.Party
{
    public class RegionEffectPanel : MonoBehaviour
    {
        public Transform IconSlot;
        int _count;
        public Text Count;
        public string CountFormat;

        RegionIcon _icon;
        string _region;

        public UnityEvent ClickEvent;
        
        public void Init(string region, int count)
        {
            // The previous icon is destroyed so that repeated Init calls leave only one icon in
            // IconSlot.
            if (_icon != null)
            {
                Destroy(_icon.gameObject);
                _icon = null;
            }

            Count.text = string.Empty;
            _region = region;
            
            var resIcon = Contexts.Meta.AssetService.LoadAssetPrefabUI($"Common/RegionIcon/{_region}");
            if (resIcon != null)
            {
                var resInst = resIcon.CreateInst(IconSlot,false);
                // Makes the icon the first child of IconSlot.
                resInst.transform.SetAsFirstSibling();
                _icon =  resInst.GetComponent<RegionIcon>();
            }

            _count = count;
            Count.text = string.Format(CountFormat, count);
            if (_icon)
            {
                // Counts 3, 4 and 5 map to grades 1, 2 and 3; any other count gives grade 0.
                _icon.SetEffectGrade((count>=3&&count<=5)? count-2 :0);
            }

        }

        public void OnClickEvent()
        {
            ClickEvent.Invoke();
        }

        public void OnClickRegionEffectPanel()
        {
            if(_region == null)
            {
                return;
            }
            var gdSynergy = Contexts.GameData.Get<Synergy>(_region);
            // Only effects whose threshold count_s is at most the current count are described.
            // With a count of 4, thresholds 2 and 4 are listed but 6 is not.
            var synergyEffectIDs = gdSynergy.SynergyEffects.Where(item => item.count_s <= _count).Select(item => item.id_s).ToList();
            UIOpener.OpenMessageBox(string.Empty, MsgPopup.ButtonFlag.OK, noJobject =>
            {
                var msgPopup = noJobject.GetComponent<MsgPopup>();
                msgPopup.SetTitleText("SYNERGY_POPUP_TITLE");
                msgPopup._messageText.SetSynergyDescText(synergyEffectIDs);
                var textMessage = msgPopup._messageText.GetComponent<Text>().text;
                // The bracketed synergy name and a blank line go in front of the text already
                // written by SetSynergyDescText.
                msgPopup._messageText.SetText($"[{Contexts.Meta.TextService.Get(gdSynergy.NameTextID)}]\n\n"+ textMessage);
            });
        }
    }
}
