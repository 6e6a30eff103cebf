/*
 * Horizontal ScrollRect that snaps between the entries of Pages, which sit evenly spaced on
 * horizontalNormalizedPosition. Ending a drag picks the next, previous or same page, and
 * ChangePage either animates there in Update or jumps, then reports the page to
 * delegetaCellActiveHandler. Pages come from the named prefab pools in pagePools, and every add or
 * remove renumbers PageIndex and recomputes the spacing.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class PageRect : ScrollRect
{
	private int m_nowPage = 0;
	private int m_pageCount = 0;
	/// <summary>
	/// Tenths of one page step that a drag must cover to turn the page; 3 means 30%.
	/// </summary>
	private int m_dragNum = 3;
	private float m_pageAreaSize = 0;
	public List<Page> Pages;
	public UnityAction<int> delegetaCellActiveHandler;
	public PagePool[] pagePools;

	private const float SCROLL_SMOOTH_TIME = 0.2f;
	private float scrollMoveSpeed = 0.0f;
	private bool scrollNeedMove = false;
	private float scrollTargetValue = 0.0f;

	protected override void Start()
	{
		base.Start();

		RefreshPageInfo();
	}

	private void RefreshPageInfo()
	{
		m_pageCount = Pages.Count;
		// Page i sits at i * m_pageAreaSize, e.g. 5 pages give 0.25 and put page 2 at 0.5; with
		// one page or none the step is 0 and every page sits at 0.
		m_pageAreaSize = m_pageCount > 1 ? 1.0f / (m_pageCount - 1) : 0.0f;
	}

	// Update is called once per frame
	void Update()
	{
		ScrollControlHorizontal();
	}

	public override void OnBeginDrag(PointerEventData eventData)
	{
		base.OnBeginDrag(eventData);
		// Stops any running page animation so it does not fight the user's drag.
		scrollNeedMove = false;
		scrollMoveSpeed = 0.0f;
	}

	public override void OnEndDrag(PointerEventData eventData)
	{
		base.OnEndDrag(eventData);
		int tempPage = m_nowPage;

		// +1 when the content was dragged past the current page toward higher pages, otherwise -1.
		int value = horizontalNormalizedPosition - m_nowPage * m_pageAreaSize >= 0 ? 1 : -1;
		//翻页
		if (Mathf.Abs(horizontalNormalizedPosition - m_nowPage * m_pageAreaSize) >= m_pageAreaSize / 10 * m_dragNum)
		{
			// Example with 5 pages on page 1 (at 0.25): the threshold is 0.075, so releasing at
			// 0.34 moves to page 2 and releasing at 0.30 springs back to page 1.
			tempPage += value;
		}

		ChangePage(tempPage);
	}

	private void ScrollControlHorizontal()
	{
		if (!scrollNeedMove) return;

		if (Mathf.Abs(horizontalNormalizedPosition - scrollTargetValue) < 0.01f)
		{
			horizontalNormalizedPosition = scrollTargetValue;
			scrollNeedMove = false;
			return;
		}

		// Unscaled delta time keeps the easing running while Time.timeScale is 0; within 0.01 of
		// the target the code above snaps exactly and stops.
		horizontalNormalizedPosition = Mathf.SmoothDamp(
			horizontalNormalizedPosition,
			scrollTargetValue,
			ref scrollMoveSpeed,
			SCROLL_SMOOTH_TIME,
			float.PositiveInfinity,
			Time.unscaledDeltaTime);
	}

	private float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
	{
		smoothTime = Mathf.Max(0.0001f, smoothTime);
		float num = 2f / smoothTime;
		float num2 = num * Time.unscaledDeltaTime;
		float num3 = 1f / (1f + num2 + 0.48f * num2 * num2 + 0.235f * num2 * num2 * num2);
		float num4 = current - target;
		float num5 = target;
		float num6 = float.PositiveInfinity * smoothTime;
		num4 = Mathf.Clamp(num4, -num6, num6);
		target = current - num4;
		float num7 = (currentVelocity + num * num4) * Time.unscaledDeltaTime;
		currentVelocity = (currentVelocity - num * num7) * num3;
		float num8 = target + (num4 + num7) * num3;
		if (num5 - current > 0f == num8 > num5)
		{
			num8 = num5;
			currentVelocity = (num8 - num5) / Time.unscaledDeltaTime;
		}
		return num8;
	}

	///翻页到page，第一页为0
	private void ChangePage(int pageNum, bool isShowAnim = true)
	{

		// Out-of-range pages wrap and jump without animation: past the last goes to 0, below 0
		// goes to the last. With no pages this resolves to page 0.
		if (pageNum >= m_pageCount)
		{
			pageNum = 0;
			isShowAnim = false;
		}
		if (pageNum < 0)
		{
			pageNum = m_pageCount - 1;
			isShowAnim = false;
		}

		m_nowPage = pageNum;

		if (isShowAnim)
		{
			scrollTargetValue = m_nowPage * m_pageAreaSize;
			scrollNeedMove = true;
			scrollMoveSpeed = 0.0f;
		}
		else
		{
			horizontalNormalizedPosition = m_nowPage * m_pageAreaSize;
		}

		if (delegetaCellActiveHandler != null)
		{
			delegetaCellActiveHandler(m_nowPage);
		}
	}

	private PagePool GetPagePool(string prefabName)
	{
		// Linear search by prefabName; returns null when no pool matches.
		foreach (PagePool poool in pagePools)
		{
			if (poool.prefabName == prefabName)
			{
				return poool;
			}
		}
		return null;
	}

	private GameObject GetPoopPrefab(PagePool pagePool)
	{
		GameObject tempGO;
		// Reuses the most recently returned idle instance; only an empty pool instantiates a new
		// one.
		if (pagePool.cells.Count > 0)
		{
			tempGO = pagePool.cells[pagePool.cells.Count - 1];
			pagePool.cells.RemoveAt(pagePool.cells.Count - 1);
		}
		else
		{
			tempGO = Instantiate(pagePool.prefab);
			// The instance is named after its pool because TakeBackPoolPrefab finds the pool again
			// through go.name, so a page keeps its pool's name.
			tempGO.name = pagePool.prefabName;
		}

		tempGO.SetActive(true);
		tempGO.transform.SetParent(content);
		return tempGO;
	}

	private GameObject GetPoopPrefab(string prefabName)
	{
		PagePool pool = GetPagePool(prefabName);
		return GetPoopPrefab(pool);
	}

	private void TakeBackPoolPrefab(GameObject go)
	{
		GetPagePool(go.name).cells.Add(go);
		go.SetActive(false);
		go.transform.SetParent(transform);
	}

	private Page AddPageByName(string prefabName)
	{
		GameObject item = GetPoopPrefab(prefabName);
		Page pageItem = item.GetComponent<Page>();
		if (pageItem == null)
		{
			pageItem = item.AddComponent<Page>();
		}
		// Set before the Add, so PageIndex equals the page's position in Pages.
		pageItem.PageIndex = Pages.Count;
		Pages.Add(pageItem);

		return pageItem;
	}

	public void AddPages(string prefabName, int count, UnityAction<Page, int> action)
	{
		for (int i = 0; i < count; i++)
		{
			Page item = AddPageByName(prefabName);
			// The callback gets the page and its position within this batch (0 to count-1), not
			// its PageIndex; spacing is recomputed once after the batch.
			action(item, i);
		}
		RefreshPageInfo();
	}

	public Page AddPage(string prefabName)
	{
		Page item = AddPageByName(prefabName);
		RefreshPageInfo();
		return item;
	}

	public void RemovePage(GameObject go)
	{
		// Relies on PageIndex matching the list position; later pages are renumbered down by one,
		// and the current page is not changed.
		int index = go.GetComponent<Page>().PageIndex;
		TakeBackPoolPrefab(go);
		Pages.RemoveAt(index);
		for (int i = index; i < Pages.Count; i++)
		{
			Pages[i].PageIndex = i;
		}

		RefreshPageInfo();
	}

	public void RemovePage(int pageNum)
	{
		GameObject go = Pages[pageNum].gameObject;
		TakeBackPoolPrefab(go);
		Pages.RemoveAt(pageNum);
		for (int i = pageNum; i < Pages.Count; i++)
		{
			Pages[i].PageIndex = i;
		}

		RefreshPageInfo();
		// Moves to the page now at the removed index; e.g. removing index 2 of 3 pages calls
		// ChangePage(2) with 2 pages, which wraps to page 0 without animation.
		ChangePage(pageNum);
	}

	public void SetPage(int index)
	{
		ChangePage(index);
	}
}
