/*
 * Cycles through the active items. Every itemHoldTime seconds it slides the current item up to y
 * 50 and brings the next in from y -50 to 0 over 0.3 seconds. Refresh must run to build the active
 * list; until then, or with fewer than two active items, nothing moves.
 */
using DG.Tweening;
using System.Linq;
using UnityEngine;

public class VerticalScrollShowcase : MonoBehaviour
{
    [SerializeField]
    private RectTransform[] items;
    [SerializeField]
    private float itemHoldTime = 5f;

    private RectTransform[] _activeItems;
    private int _currentIndex = -1;
    private float _nextChangeTime = 0f;

    private int NextIndex
    {
        get
        {
            // Wraps past the end: with three items and index 2, Repeat(3, 3) gives 0.
            var index = (int)Mathf.Repeat(_currentIndex + 1, _activeItems.Length);
            if(index >= _activeItems.Length)
            {
                index = -1;
            }
            return index;
        }
    }

    public void Refresh()
    {
        UpdateActiveItems();
        // A first item is chosen only while none is current, so a refresh keeps the position
        // while it is still within the active list.
        if (_currentIndex >= _activeItems.Length)
        {
            _currentIndex = -1;
        }
        if (_currentIndex < 0)
        {
            _currentIndex = NextIndex;
        }
    }

    private void UpdateActiveItems()
    {
        // Null and inactive items are skipped, so hiding an item and calling Refresh drops it from
        // the cycle.
        _activeItems = items.Where(item => item != null && item.gameObject.activeSelf).ToArray();
        PrettyLog.Log("updated active items: {0}", _activeItems.Length);
    }

    private RectTransform GetCurrentItem()
    {
        if (_currentIndex < 0) { return null; }
        return _activeItems[_currentIndex];
    }

    private RectTransform GetNextItem()
    {
        _currentIndex = NextIndex;
        return GetCurrentItem();
    }

    private void Update()
    {
        if(_activeItems == null || _activeItems.Length <= 1)
        {
            return;
        }
        // _nextChangeTime starts at zero, so the first change, from item 0 to item 1, happens on
        // the first frame after Refresh.
        if(Time.time < _nextChangeTime)
        {
            return;
        }
        _nextChangeTime = Time.time + itemHoldTime;

        var current = GetCurrentItem();
        var next = GetNextItem();
        DoScroll(current, next);
    }

    private void DoScroll(RectTransform current, RectTransform next)
    {
        if(current != null && current != next)
        {
            current.DOAnchorPosY(50.0f, 0.3f);
            if(next != null)
            {
                // Placed below first so it enters from beneath.
                next.anchoredPosition = new Vector2(next.anchoredPosition.x, -50.0f);
                next.DOAnchorPosY(0.0f, 0.3f);
            }
        }
    }
}
