/*
 * Shows a hero XP amount as formatted text, filled directly or from a ValuObj of category HXP.
 * Both paths set the XP and the buff-source mark.
 */
using FF.Types;
using FF.Types.Valu;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.Icons
{
    public class HeroXPIcon : Icon, IValuIcon
    {
        public Text    XPText;
        public int     XP { get; protected set; }

        public void Init(int xp, string buffSrc)
        {
            base.Init();
            SetXP(xp);
            SetBuffSrc(buffSrc);
        }

        public void InitWithValu(ValuObj valuObj)
        {
            if (valuObj.Category != Category.HXP)
                throw new FFException(string.Format("setting {0} with {1}", GetType(), valuObj));

            Init(valuObj.HXP.xp, valuObj.GetPropBuffSrc());
        }
        public void SetValuObj(ValuObj valuObj)
        {
            AssertInitialized();

            // SetValuObj reuses an icon that is already initialised and, like InitWithValu,
            // rejects any other category with an FFException.
            if (valuObj.Category != Category.HXP)
                throw new FFException(string.Format("setting {0} with {1}", GetType(), valuObj));

            SetXP(valuObj.HXP.xp);
            SetBuffSrc(valuObj.GetPropBuffSrc());
        }
        public void SetXP(int xp)
        {
            AssertInitialized();

            XP = xp;
            // The text uses FFInteger's default format; there is no per-type format as in the
            // currency icon.
            XPText.text = FFInteger.FormattedStr(xp);
        }
    }
}
