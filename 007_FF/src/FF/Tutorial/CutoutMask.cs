using UnityEngine;
using UnityEngine.UI;

namespace FF.Tutorial
{
    /// <summary>
    /// Image whose stencil test is NotEqual, so it draws only outside the masked area, leaving a
    /// hole.
    /// </summary>
    public class CutoutMask : Image
    {
        private Material _baseMaterial;
        private Material _material;

        public override Material materialForRendering 
        {
            get
            {
                // The copy is made again only when the base material changes; the old copy is destroyed.
                var baseMaterial = base.materialForRendering;
                if (_material == null || _baseMaterial != baseMaterial)
                {
                    if (_material != null) Destroy(_material);
                    _baseMaterial = baseMaterial;
                    _material = new Material(baseMaterial);
                    _material.SetInt("_StencilComp", (int) UnityEngine.Rendering.CompareFunction.NotEqual);
                }
                return _material;
            }
        }

        // Released while disabled; the next rebuild after enabling makes it again.
        protected override void OnDisable()
        {
            base.OnDisable();
            if (_material != null) Destroy(_material);
            _material = null;
        }
    }
}
