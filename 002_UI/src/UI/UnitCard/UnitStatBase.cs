/*
 * Abstract base for stat components on a Text object: Awake caches the required Text, and
 * subclasses implement SetEntity to receive a WorldEntity.
 */
using Entitas;
using UnityEngine;
using UnityEngine.UI;

namespace UI.UnitCard
{
  [RequireComponent(typeof(Text))]
  public abstract class UnitStatBase : MonoBehaviour
  {
    Text _text;
    private WorldEntity _uiStatEntity;
    public abstract void SetEntity(WorldEntity entity);

    public void Awake()
    {
      _text = GetComponent<Text>();
    }

    private void UIStatEntityOnDestroyEntity(IEntity entity)
    {
            _uiStatEntity = null;
    }

    void OnDestroy()
    {
      if (_uiStatEntity == null) return;
    }
  }
}
