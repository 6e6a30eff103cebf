/*
 * One grid cell holding a MonsterCard view. SetMonsterCard moves the card under the cell and
 * subscribes to the new-added flag of the card's item entity, so the new tag follows it.
 * UnsetMonsterCard and OnDestroy drop that subscription. Initialize anchors, sizes and scales the
 * cell, and SetLocalPosition places it.
 */
using UnityEngine;
using UnityEngine.Events;

namespace UI.AlchemistHouse
{
	public class MonsterCardSlot : MonoBehaviour, IWorldConfNewAddedListener
	{
    	protected MonsterCard _monsterCard;

    	public RectTransform RectTransform;

    	public int SlotIndex
    	{
        	get
        	{
            	return m_nSlotIndex;
        	}
    	}

    	private int m_nSlotIndex;

    	public GameObject SelectMarkPanel;
    	
    	public GameObject NewTag;
    	
    	public void Initialize(Vector2 vecCellSize, float fCardSlotScale)
    	{
        	RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
        	// With both anchors at the top-left, sizeDelta is the full cell size, and the cell's
        	// position is measured from the parent's top-left corner.
        	rectTransform.anchorMin = new Vector2(0.0f, 1.0f);
        	rectTransform.anchorMax = new Vector2(0.0f, 1.0f);
        	rectTransform.sizeDelta = vecCellSize;

        	SetSlotScale(fCardSlotScale);
    	}

    	public void SetSlotIndex(int nIndex)
    	{
        	m_nSlotIndex = nIndex;
    	}

    	public MonsterCard GetMonsterCard()
    	{
        	return _monsterCard;
    	}

    	public void UnsetMonsterCard()
    	{
        	if (_monsterCard == null)
        	{
            	return;
        	}

        	// If the entity is gone, there is nothing to unsubscribe from, but the card reference
        	// is still released.
        	WorldEntity entity = Contexts.World.GetItemEntity(_monsterCard.GetMonsterID());
        	if (entity != null)
        	{
            	entity.RemoveWorldConfNewAddedListener(this);
        	}
        	_monsterCard = null;
    	}
    	
    	public void SetMonsterCard(MonsterCard card)
    	{
        	_monsterCard = card;
        	_monsterCard.transform.SetParent(RectTransform, false);
        	// As the first sibling, the card draws beneath the cell's other children.
        	_monsterCard.transform.SetAsFirstSibling();

        	// Unlike the unset path, this requires the item entity to exist. A slot should be
        	// unset before it gets another card, or the old subscription stays.
        	Contexts.World.GetItemEntity(_monsterCard.GetMonsterID()).AddWorldConfNewAddedListener(this);
        	UpdateNewTag();
    	}

    	public void SetActiveSelectMarkPanel(bool value)
    	{
        	SelectMarkPanel.SetActive(value);
    	}

    	public void SetSlotScale(float value)
    	{
        	// The same value on all axes keeps the card's proportions.
        	RectTransform.localScale = new Vector3(value, value, value);
    	}

    	public void CleanUp()
    	{
    	}

    	private void OnDestroy()
    	{
        	UnsetMonsterCard();
    	}

    	protected void UpdateNewTag()
    	{
        	// The tag mirrors the entity's new-added flag each time that flag changes.
        	WorldEntity entity = Contexts.World.GetItemEntity(_monsterCard.GetMonsterID());
        	if (entity == null)
        	{
            	return;
        	}
        	NewTag.SetActive(entity.worldConfNewAdded.Value);
    	}

    	public void OnWorldConfNewAdded(WorldEntity entity, bool value)
    	{
        	UpdateNewTag();
    	}

    	public void SetLocalPosition(Vector3 vecLocalPosition)
    	{
        	transform.localPosition = vecLocalPosition;
    	}
	}
}
