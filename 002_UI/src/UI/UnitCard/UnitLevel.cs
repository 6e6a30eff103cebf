/*
 * Shows a unit's follow level and keeps it current through a listener on a single bound entity.
 * The text colour depends on whether the unit's level is synced.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.UnitCard
{
  [DisallowMultipleComponent]
  [RequireComponent(typeof(Text))]
  public class UnitLevel : MonoBehaviour, IWorldUnitFollowLevelListener
  {
    private int _worldUnitEid = -1;
    public Text Text;
    public ResInfo.SolidColor LevelTextColor;
    public ResInfo.SolidColor LevelSyncTextColor;

    public void OnSetUnitEntityEvent(WorldEntity entity)
    {
      SetEntity(entity);
    }
    
    public void SetEntity(WorldEntity entity)
    {
      // Unsubscribes from the previously bound entity by id first, so the component never listens
      // to two entities.
      ContextsExtensions
        .GetEntityWithId(Contexts.World, _worldUnitEid)
        ?.RemoveWorldUnitFollowLevelListener(this);
      // A null entity leaves the card unsubscribed, though the old id is kept.
      if (entity == null)
      {
        return;
      }

      _worldUnitEid = entity.id.Value;
      entity.AddWorldUnitFollowLevelListener(this);
      SetLevelText(entity.worldUnitFollowLevel.Value);
    }

    private void OnDestroy()
    {
      ContextsExtensions
        .GetEntityWithId(Contexts.World, _worldUnitEid)
        ?.RemoveWorldUnitFollowLevelListener(this);
    }

    public void OnWorldUnitFollowLevel(WorldEntity entity, ObscuredInt Value)
    {
      // Reads the level from the stored entity rather than the passed value.
      SetLevelText(ContextsExtensions
        .GetEntityWithId(Contexts.World, _worldUnitEid)
        .worldUnitFollowLevel.Value
      );
    }

    public void SetLevelText(int level)
    {
      // Zero or negative levels show "-" in the localized LEVEL format.
      if (level > 0)
      {
        Text.text = $"{Contexts.Meta.TextService.Get("LEVEL", level)}";

        // The colour is only changed when bound to an entity; an unbound call such as
        // SetLevelText(1) keeps the current colour.
        if (_worldUnitEid >= 0)
        {
          var worldEntity = Contexts.World.GetEntityWithId(_worldUnitEid);
          if (worldEntity.IsUnitLevelSynced())
          {
            Text.color = LevelSyncTextColor.Color;
          }
          else
          {
            Text.color = LevelTextColor.Color;
          }
        }
      }
      else
      {
        Text.text = $"{Contexts.Meta.TextService.Get("LEVEL", "-")}";
      }
    }
  }
}
