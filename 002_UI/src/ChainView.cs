/*
 * Sets up the LineRenderer on this object with the supplied material and tiles its main texture
 * five times along the line.
 */
using UnityEngine;
using Views;

public class ChainView : BattleViewBase
{
    public Material lineMaterial;
    LineRenderer _lineRenderer;
    public LineRenderer LineRenderer { get { return _lineRenderer; } }

    public void Initialize(Material _lineMaterial)
    {
        _lineRenderer = GetComponent<LineRenderer>();
        _lineRenderer.material = _lineMaterial;
        _lineRenderer.material.SetTextureScale("_MainTex", new Vector2(5f, 1f));
    }
}
