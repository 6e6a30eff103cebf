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
        public override Material materialForRendering 
        {
            get
            {
                // A new Material is built on each get and is never destroyed here.
                var material = new Material(base.materialForRendering);
                material.SetInt("_StencilComp", (int) UnityEngine.Rendering.CompareFunction.NotEqual);
                return material;
            }
        }
    }
}
