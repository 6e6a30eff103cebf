using FF.Types;
using UI.Unit;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.Eclipse
{
    public class IconThumbnailSetter : MonoBehaviour
    {
        public Transform thumbnailTransform;
        public Material grayscaleMaterial;
        
        GameObject _thumbnail;
        Material _originalMaterial;

        /// <summary>
        /// Replaces any previous thumbnail, returning it to the common cache with its materials
        /// restored first. That way a grayscale material never leaks into the cached object.
        /// </summary>
        public void SetThumbnail(string unitID)
        {
            if (_thumbnail)
            {
                GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Return(_thumbnail);
                SetOriginalMaterial();
                _thumbnail = null;
            }
            var unitData = Contexts.Meta.GD.GetUnit(unitID);
            var path = unitData.GetIconThumbnailImagePath();
            // A missing thumbnail asset is swallowed, which leaves the slot empty.
            try 
            {
                _thumbnail = GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Get("ui_uniticonthumbnail", path);
                _thumbnail.transform.SetParent(thumbnailTransform, false);
            }
            catch (FFException e) {}
        }
        
        /// <summary>
        /// Remembers the first image's material so SetOriginalMaterial can restore every image with
        /// it. This assumes a thumbnail is loaded.
        /// </summary>
        public void MakeGrayscale()
        {
            if (grayscaleMaterial == null)
                return;
            var graysacaleTargetImages = _thumbnail.GetComponentsInChildren<Image>();
            _originalMaterial = graysacaleTargetImages[0].material;
            foreach (var image in graysacaleTargetImages)
            {
                image.material = grayscaleMaterial;
            }
        }

        void SetOriginalMaterial()
        {
            if (_originalMaterial)
            {
                var graysacaleTargetImages = _thumbnail.GetComponentsInChildren<Image>();
                foreach (var image in graysacaleTargetImages)
                {
                    image.material = _originalMaterial;
                }
            }
        }
    }
}
