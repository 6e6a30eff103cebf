using System.Collections.Generic;
using FF;
using FF.Res;
using FF.Res.Shop;
using FF.GameOpera;
using FF.GameOpera.JsonObject;
using FF.Events;
using FF.Common;
using GameEnums;
using Sirenix.OdinInspector;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UI;
using DG.Tweening;

namespace UI {
	public class M1DungeonEffectWindow : DungeonEffectWindow {

		public LocalizedText TitleText;
		public List<DungeonEffectWindowComponents.EffectRow> EffectRows;

		public override void OnAndroidBackButton() {
			Close();
		}

		/// <summary>
		/// All rows are hidden first, then one row per model view is filled in order. Each row's
		/// Init is expected to show it again.
		/// </summary>
		protected override void UpdateEffectRows() {
            
            EffectRows.ForEach(row => { row.gameObject.SetActive(false); });

            var i = 0;
			var modelViewsItor = _model.GetEffectRowModelViews();
			// There must be at least as many rows as model views, or indexing past the end of
			// EffectRows throws.
			while(modelViewsItor.MoveNext()) {
				EffectRows[i++].Init(modelViewsItor.Current);
			}
		}

		protected override void UpdateTitleText() {
			TitleText.SetText(_model.GetTitleName());
		}
	}
}
