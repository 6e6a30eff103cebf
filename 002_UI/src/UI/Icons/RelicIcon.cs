/*
 * Fills a relic icon from a ValuObj of category RLC, using its type ID and buff source; other
 * categories throw FFException. SetValuObj retargets an icon that is already initialized.
 */
using UnityEngine;
using FF.Types.Valu;
using GameEnums;

namespace UI.Icons
{
	public class RelicIcon : RelicIconBase, IValuIcon
	{
		public void InitWithValu(ValuObj valuObj)
		{
			if (valuObj.Category != Category.RLC)
			{
				throw new FFException(string.Format("setting {0} with {1}", GetType(), valuObj));
			}

			Init(valuObj.RLC.typeID, valuObj.GetPropBuffSrc());
		}

		public void SetValuObj(ValuObj valuObj)
		{
			AssertInitialized();

			if (valuObj.Category != Category.RLC)
			{
				throw new FFException(string.Format("setting {0} with {1}", GetType(), valuObj));
			}

			SetTypeID(valuObj.RLC.typeID);
			SetBuffSrc(valuObj.GetPropBuffSrc());
		}
	}
}
