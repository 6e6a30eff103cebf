/*
 * Drives the tint, black and shadow shader properties of this object's renderer through a
 * MaterialPropertyBlock rather than editing the material. Start runs InitSetup, which caches
 * property ids, snapshots the renderer's existing block, records the starting tint and black
 * colours, and pushes the current values. Every property setter stores its field and then
 * re-pushes its colour or shadow group. DOTween sequences animate these properties through the
 * setters, and when a sequence ends it clears its slot and may restore the original block.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;

namespace Views.Components {
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    public class TintShader : MonoBehaviour {

        private Renderer _renderer;
        /// <summary>
        /// Shader property ids stay zero until InitSetup fills them.
        /// </summary>
        private int _shaderPropColor;
        private int _shaderPropBlack;
        private int _shaderPropShadowScale;
        private int _shaderPropShadowOff;
        private int _shaderPropShadowColor;

        [SerializeField]
        private Color _tintColor = Color.white;
        public Color TintColor {
            get {
                return _tintColor;
            }
            set {
                _tintColor = value;
                UpdateColors();
            }
        }
        /// <summary>
        /// The serialized tint captured at setup. ClearTint returns to it, and
        /// ResetPropBlockIfNoSeq checks it.
        /// </summary>
        public Color TintColorOrg { get; protected set; }
        
        [SerializeField] private Color _blackColor = Color.black;
        public Color BlackColor {
            get {
                return _blackColor;
            }
            set {
                _blackColor = value;
                UpdateColors();
            }
        }
        public Color BlackColorOrg { get; protected set; }

        [SerializeField]
        private float _shadowScale;
        public float ShadowScale {
            get {
                return _shadowScale;
            }
            set {
                _shadowScale = value;
                UpdateShadow();
            }
        }

        [SerializeField]
        private Vector2 _shadowOff = Vector2.zero;
        public Vector2 ShadowOff {
            get {
                return _shadowOff;
            }
            set {
                _shadowOff = value;
                UpdateShadow();
            }
        }

        public Color ShadowColor {
            get {
                return _shadowColor;
            }
            set {
                _shadowColor = value;
                UpdateShadow();
            }
        }

        [SerializeField]
        private Color _shadowColor = Color.black;

        /// <summary>
        /// The renderer's block as it stood at setup, restored when no effect remains. The second
        /// block is the working copy that every update writes through.
        /// </summary>
        private MaterialPropertyBlock _orgMaterialPropBlock;
        private MaterialPropertyBlock _materialPropBlock;

        private Sequence _glowSeqBlack;
        private Sequence _glowSeqTint;

        /// <summary>
        /// Reads the renderer's current block first, so other properties already on it are kept,
        /// then overwrites only the two colours and writes the block back.
        /// </summary>
        private static void UpdateColors(Renderer renderer, MaterialPropertyBlock propBlock,
            int shaderPropColor, int shaderPropBlack, Color tintColor, Color blackColor) {

            renderer.GetPropertyBlock(propBlock);
            propBlock.SetColor(shaderPropColor, tintColor);
            propBlock.SetColor(shaderPropBlack, blackColor);
            renderer.SetPropertyBlock(propBlock);
        }

        /// <summary>
        /// Same read-modify-write pattern for the three shadow values.
        /// </summary>
        private static void UpdateShadow(Renderer renderer, MaterialPropertyBlock propBlock,
            int shaderPropShadowScale, float shadowScale,
            int shaderPropShadowOff, Vector2 shadowOff,
            int shaderPropShadowColor, Color shadowColor) {

            renderer.GetPropertyBlock(propBlock);
            propBlock.SetFloat(shaderPropShadowScale, shadowScale);
            propBlock.SetVector(shaderPropShadowOff, shadowOff);
            propBlock.SetColor(shaderPropShadowColor, shadowColor);
            renderer.SetPropertyBlock(propBlock);
        }

        public void DebugPrintProps(string prefix, MaterialPropertyBlock propBlock) {
            Color colorRet = propBlock.GetColor(_shaderPropColor);
            Color blackRet = propBlock.GetColor(_shaderPropBlack);
        }

        /// <summary>
        /// Depends on InitSetup having cached the renderer and property ids.
        /// </summary>
        private void UpdateColors() {
            UpdateColors(_renderer, _materialPropBlock, _shaderPropColor, _shaderPropBlack, _tintColor, _blackColor);
        }
        private void UpdateShadow() {
            UpdateShadow(_renderer, _materialPropBlock, _shaderPropShadowScale, _shadowScale, _shaderPropShadowOff, _shadowOff, _shaderPropShadowColor, _shadowColor);
        }

        private void ResetPropBlockIfNoSeq() {
            // The original block is restored only when the setup colours were white tint and black
            // black, no static tint is set, and all five sequence slots are empty. Otherwise the
            // current block stays in place.
            if (TintColorOrg != Color.white || BlackColorOrg != Color.black) return;
            if (_glowSeqBlack == null && _glowSeqTint == null && !_staticTintSet
                && _glowSeqShadowScale == null && _glowSeqShadowOff == null && _glowSeqShadowColor == null) {

                _renderer.SetPropertyBlock(_orgMaterialPropBlock);
            }
         }

        /// <summary>
        /// Lets OnValidate skip pushing values until setup has cached the renderer.
        /// </summary>
        bool _initSetupDone = false;
        private void InitSetup() {
            _shaderPropColor = Shader.PropertyToID("_Color");
            _shaderPropBlack = Shader.PropertyToID("_Black");
            _shaderPropShadowScale = Shader.PropertyToID("_ShadowScale");
            _shaderPropShadowOff = Shader.PropertyToID("_ShadowOff");
            _shaderPropShadowColor = Shader.PropertyToID("_ShadowColor");

            _orgMaterialPropBlock = new MaterialPropertyBlock();
            _materialPropBlock = new MaterialPropertyBlock();

            _renderer = GetComponent<Renderer>();
            // The snapshot is taken before this component writes anything.
            _renderer.GetPropertyBlock(_orgMaterialPropBlock);

            _initSetupDone = true;

            // Originals are the serialized values present at Start.
            TintColorOrg = _tintColor;
            BlackColorOrg = _blackColor;

            UpdateColors();
            UpdateShadow();
        }

        private void Start() {
            InitSetup();
        }

        /// <summary>
        /// Set by SetTint and counted as an active effect, so a fixed tint is not wiped when other
        /// sequences end.
        /// </summary>
        bool _staticTintSet = false;
        public void SetTint(Color tintColor) {
            // Kill(false) stops the tint glow where it is instead of jumping to its end value; its
            // onKill still clears the slot.
            _glowSeqTint?.Kill(false);

            TintColor = tintColor;
            _staticTintSet = true;
        }
        public void ClearTint() {
            TintColor = TintColorOrg;
            _staticTintSet = false;

            ResetPropBlockIfNoSeq();
        }

        /// <summary>
        /// Rises from the current tint to startColor blended toward tintColor by power, holds, then
        /// falls back to startColor. For example, power 0.5, white start and red tint peak at (1,
        /// 0.5, 0.5). An upTime of zero or less sets the peak at once.
        /// </summary>
        public void GlowTint(float power, float upTime, float stayTime, float downTime
                         , Color startColor, Color tintColor) {

            _glowSeqTint?.Kill(false);
            _staticTintSet = false;

            Color newTintColor = Color.Lerp(startColor, tintColor, power);
            Sequence seq = DOTween.Sequence();
            if (upTime <= 0) {
                TintColor = newTintColor;
            } else {
                seq.Append(DOTween.To(() => TintColor, x => TintColor = x, newTintColor, upTime));
            }
            if (stayTime > 0f) {
                seq.AppendInterval(stayTime);
            }
            seq.Append(DOTween.To(() => TintColor, x => TintColor = x, startColor, downTime));
            // Runs when the sequence completes or is killed, clears the slot, and detaches itself
            // so it runs only once.
            seq.onKill += () => {
                seq.onKill = null;
                _glowSeqTint = null;
                ResetPropBlockIfNoSeq();
            };
            // Stored so the next glow call can kill it first.
            _glowSeqTint = seq;
        }

        /// <summary>
        /// Tweens straight to upColor and then to downColor with no blending, so the final tint is
        /// downColor rather than the starting colour.
        /// </summary>
        public void GlowTint(float upTime, float stayTime, float downTime
                             , Color upColor, Color downColor) {

            _glowSeqTint?.Kill(false);
            _staticTintSet = false;

            Sequence seq = DOTween.Sequence();
            if (upTime <= 0) {
                TintColor = upColor;
            } else {
                seq.Append(DOTween.To(() => TintColor, x => TintColor = x, upColor, upTime));
            }
            if (stayTime > 0f) {
                seq.AppendInterval(stayTime);
            }
            seq.Append(DOTween.To(() => TintColor, x => TintColor = x, downColor, downTime));
            seq.onKill += () => {
                seq.onKill = null;
                _glowSeqTint = null;

                ResetPropBlockIfNoSeq();
            };
            _glowSeqTint = seq;
        }

        /// <summary>
        /// Same pattern applied to the black colour. It leaves the static tint flag unchanged.
        /// </summary>
        public void GlowBlack(float power, float upTime, float stayTime, float downTime
            , Color startColor, Color blackColor) {

            _glowSeqBlack?.Kill(false);

            Color newBlackColor = Color.Lerp(startColor, blackColor, power);
            Sequence seq = DOTween.Sequence();
            if (upTime <= 0) {
                BlackColor = newBlackColor;
            } else {
                seq.Append(DOTween.To(() => BlackColor, x => BlackColor = x, newBlackColor, upTime));
            }
            if (stayTime > 0f) {
                seq.AppendInterval(stayTime);
            }
            seq.Append(DOTween.To(() => BlackColor, x => BlackColor = x, startColor, downTime));
            seq.onKill += () => {
                seq.onKill = null;
                _glowSeqBlack = null;
                ResetPropBlockIfNoSeq();
            };
            _glowSeqBlack = seq;
        }

        Sequence _glowSeqShadowScale;
        Sequence _glowSeqShadowOff;
        Sequence _glowSeqShadowColor;
        /// <summary>
        /// Sets the start values at once, then runs three independent sequences over downTime:
        /// colour to endColor, offset to zero, and scale to 1 followed by 0. Each sequence first
        /// kills its predecessor.
        /// </summary>
        public void GlowShadow(float startScale, float downTime, Color startColor, Color endColor, Vector2 startOff) {
            ShadowScale = startScale;
            ShadowColor = startColor;
            ShadowOff = startOff;

            {
                _glowSeqShadowColor?.Kill(false);
                Sequence seq = DOTween.Sequence();
                seq.Append(DOTween.To(() => ShadowColor, x => ShadowColor = x
                    , endColor, downTime));
                seq.onKill += () => {
                    seq.onKill = null;
                    _glowSeqShadowColor = null;
                    ResetPropBlockIfNoSeq();
                };
                _glowSeqShadowColor = seq;
            }
            {
                _glowSeqShadowScale?.Kill(false);
                Sequence seq = DOTween.Sequence();
                seq.Append(DOTween.To(() => ShadowScale, x => ShadowScale = x
                              , 1, downTime));
                seq.Append(DOTween.To(() => ShadowScale, x => ShadowScale = x
                              , 0, 0));
                seq.onKill += () => {
                    seq.onKill = null;
                    _glowSeqShadowScale = null;
                    ResetPropBlockIfNoSeq();
                };
                _glowSeqShadowScale = seq;
            }
            {
                _glowSeqShadowOff?.Kill(false);
                Sequence seq = DOTween.Sequence();
                seq.Append(DOTween.To(() => ShadowOff, x => ShadowOff = x
                    , Vector2.zero, downTime));
                seq.onKill += () => {
                    seq.onKill = null;
                    _glowSeqShadowOff = null;
                    ResetPropBlockIfNoSeq();
                };
                _glowSeqShadowOff = seq;
            }
        }

        /// <summary>
        /// ExecuteInEditMode also runs this on inspector edits in the editor. It re-pushes the
        /// serialized values once setup is done.
        /// </summary>
        private void OnValidate() {
            if (!_initSetupDone) return;
            UpdateColors();
            UpdateShadow();
        }
    }
}
