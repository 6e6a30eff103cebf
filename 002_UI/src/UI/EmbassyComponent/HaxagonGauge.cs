/*
 * Draws a polygon through the vertex objects and redraws a corner whenever its vertex object
 * reports a transform change.
 */
using GameData.JsonObject;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace UI.EmbassyComponent
{
    // Embassy!.EmbassyPassivePanel.PassiveUIs[0~1]
    public class HaxagonGauge : MonoBehaviour
    {
        public List<GameObject> Vertices;
        public PolygonDrawer PolygonDrawer;
        public List<ProgressBar> ProgressBars;

        // Start is called before the first frame update
        public void Start()
        {
            // Vertex world positions are converted into this object's local space before they
            // become the polygon's points.
            PolygonDrawer.SetVertices(Vertices.Select(item => this.transform.InverseTransformPoint(item.transform.position)).ToArray());

            for (int i = 0; i < Vertices.Count; i++)
            {
                // Copying the loop variable gives each handler its own index to update.
                var index = i;
                var vertexBase = Vertices[index];
                var component = vertexBase.GetComponent<TransformChangedEventTrigger>();
                // A vertex without the trigger is placed once at Start and never follows later
                // moves.
                if (component == null)
                {
                    continue;
                }

                // 頂點被赋值会呼叫此事件
                component.TransformChangedEvent += (sender, args) =>
                {
                    var obj = (sender as TransformChangedEventTrigger).gameObject;
                    // 當頂點變動位置時刷新圖形
                    PolygonDrawer.SetVertex(index, this.transform.InverseTransformPoint(obj.transform.position));
                };
            }
        }
    }
}
