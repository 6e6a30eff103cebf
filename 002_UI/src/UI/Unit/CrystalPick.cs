/*
 * Shows the current and required amounts of the NotSaved currency, and turns the current amount
 * red when it falls short. Awake finds the texts and the ValuDot and registers a vault listener,
 * which OnDestroy removes, so the current amount keeps updating after Setup. Setup stores the
 * requirement before drawing the current amount, because the colour compares against it.
 */
using FF;
using FF.Res;
using ui;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.Unit
{
    public class CrystalPick : MonoBehaviour, IWorldAnyVaultValueListener
    {
        private Text _curCrystalText;
        private Text _reqCrystalText;

        /// <summary>
        /// Read by SetCurCrystal for every later vault update, not only the one made in Setup.
        /// </summary>
        private int _reqCrystalCount;

        private ValuDot _valuDot;
        public ValuDot ValuDot { get { return _valuDot; } }

        private void Awake()
        {
            Transform t = transform.Find("CountPanel");
            _curCrystalText = t.transform.Find("CurCrystalText").GetComponent<Text>();
            _reqCrystalText = t.transform.Find("ReqCrystalText").GetComponent<Text>();
            _valuDot = gameObject.FindDeepChild("ValuDot").GetComponent<ValuDot>();
            Contexts.World.worldListenerUIEntity.AddWorldAnyVaultValueListener(this);
        }

        private void OnDestroy()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldAnyVaultValueListener(this);
        }

        public void Setup(int reqCrystal)
        {
            _reqCrystalCount = reqCrystal;

            SetCurCrystal(Contexts.World.GetVaultCurrency(CrnType.NotSaved));
            SetReqCrystal(reqCrystal);
            ValuDot.SetupCurrency(CrnType.NotSaved, reqCrystal);
        }

        private void SetCurCrystal(long count)
        {
            _curCrystalText.text = FFInteger.FormattedStr(count, FFInteger.FormatType.ThousandSeparator);
            // Example: 1200 held against 1500 required shows "1,200" in red, and 1500 or more
            // shows black.
            _curCrystalText.color = count < _reqCrystalCount ? Color.red : Color.black;
        }

        private void SetReqCrystal(int count)
        {
            _reqCrystalText.text = FFInteger.FormattedStr(count, FFInteger.FormatType.ThousandSeparator);
        }

        public void OnWorldAnyVaultValue(WorldEntity entity, VaultCrn vaultCrn)
        {
            // Changes to any other vault type are ignored.
            if (entity.worldVaultCrnType.Value == CrnType.NotSaved)
            {
                SetCurCrystal(vaultCrn.now);
            }
        }
    }
}
