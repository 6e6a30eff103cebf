/*
 * Whenever the sibling WorldEntityHolder gets a new entity, writes the held unit's family name
 * text id into the LocalizedText found on a descendant named NameText.
 */
using UnityEngine;
using GameData.JsonObject;
using Utilities;


namespace UI.Unit
{   
    public class NamePanel : MonoBehaviour
    {
        private WorldEntityHolder _worldEntityHolder;
        GameObject _nameText;
        
        void Awake()
        {
            _worldEntityHolder = GetComponent<WorldEntityHolder>();
            _worldEntityHolder.OnEntityReplace += OnEntitySet;

            // Searched once by name among all descendants; the result is reused on every entity
            // change.
            _nameText = TransformDeepChildExtension.FindDeepChild(gameObject, "NameText");
        }

        
        protected void OnEntitySet(WorldEntity prevEntity)
        {
            var entity = this._worldEntityHolder.Entity;
            // An empty holder leaves the previous name on screen.
            if (entity == null)
                return;
            
            GameData.JsonObject.Unit unit = entity.worldGDUnit.GDUnit;
            LocalizedText _localizedText = _nameText.GetComponent<LocalizedText>();
            _localizedText.SetText(unit.FamilyNameTextID);
        }

    }
}
