/*
 * A popup that shows an icon for each abyss buff with a level above zero. On Start it pairs
 * BuffTypes with BuffIcons by index; it activates an icon and initializes it with the current
 * abyss number and buff type when the level is positive, and hides it otherwise. The Android back
 * button closes it.
 */
using FF.GameOpera.JsonObject;
using Meta;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI {
    public class AbyssBuffInfoPopup : T2MenuUI {
        public List<string> BuffTypes;
        public List<AbyssBuffInfoPopupComponent.BuffIcon> BuffIcons;

		protected override void Start() {
			base.Start();
            var number = Contexts.World.worldInfiDgnAbyss.Number;

            for (int i = 0; i < BuffTypes.Count; i++)
            {
                // Buff types past the end of the icon list are skipped, and extra icons keep
                // whatever active state they had.
                if (BuffIcons.Count > i)
                {
                    var buffType = BuffTypes[i];
                    var level = Contexts.World.worldInfiDgnAbyssBuff.GetBuffLevel(buffType);
                    var buffIcon = BuffIcons[i];
                    if (level > 0)
                    {
                        buffIcon.gameObject.SetActive(true);
                        buffIcon.Init(number, buffType);
                    }
                    else
                    {
                        buffIcon.gameObject.SetActive(false);
                    }
                }
            }
        }

		public override void OnAndroidBackButton() {
			Close();
		}
	}
}
