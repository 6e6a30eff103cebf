using System.Collections.Generic;
using FF;
using FF.Types.Valu;
using UI.Icons;
using UnityEngine;
using UnityEngine.Events;
using Utilities;

namespace UI.Village.TrainStation
{
    /// <summary>
    /// The units a pickup draw can favour, one icon each. Tapping an icon selects that unit (the
    /// selection mark moves onto it) and raises IconClickEvent with the icon's index.
    /// </summary>
    public class GachaPickupUnitGrid : MonoBehaviour
    {
        public Transform Content;
        public GameObject SelectedMark;
        public UnityEvent<int> IconClickEvent = new UnityEvent<int>();

        private readonly List<Icon> _icons = new List<Icon>();
        private List<ValuObj> _valuObjs = new List<ValuObj>();

        public string SelectedUnitID { get; private set; }

        public void Init(List<ValuObj> valuObjs, string selectedUnitID)
        {
            CleanUp();
            _valuObjs = valuObjs;

            for (int i = 0; i < valuObjs.Count; ++i)
            {
                int index = i;
                var icon = IconPool.Instance.Get(valuObjs[i], Content != null ? Content : transform);
                icon.gameObject.SetActive(true);
                icon.TouchPanel.SetActive(true);
                icon.PointerClickEvent.AddListener(eventData => Select(index));
                _icons.Add(icon);
            }

            int selected = _valuObjs.FindIndex(valuObj => valuObj.UNT.unitID == selectedUnitID);
            if (selected >= 0)
            {
                SetSelected(selected);
            }
            else
            {
                SelectedUnitID = null;
                SelectedMark?.SetActive(false);
            }
        }

        private void Select(int index)
        {
            SetSelected(index);
            IconClickEvent.Invoke(index);
        }

        private void SetSelected(int index)
        {
            SelectedUnitID = _valuObjs[index].UNT.unitID;
            if (SelectedMark != null)
            {
                SelectedMark.SetActive(true);
                SelectedMark.transform.SetParent(_icons[index].transform, false);
            }
        }

        /// <summary>
        /// Returns the icons to their pool; the selection is kept so a
        /// caller can read it before building the grid again.
        /// </summary>
        public void CleanUp()
        {
            if (SelectedMark != null)
            {
                SelectedMark.transform.SetParent(transform, false);
                SelectedMark.SetActive(false);
            }
            _icons.ForEach(icon => { GameObjectPool<string, Icon>.Return(icon); });
            _icons.Clear();
        }
    }
}
