/*
 * Pairs a CardListSprite with a Toggle; OnSelectChanged forwards only a true value as
 * SelectChangedEvent, so deselection raises nothing.
 */
using System;
using Components.Card;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SelectableCardList : MonoBehaviour
{
    [Serializable]
    public class SelectChangeEvent : UnityEvent<SelectableCardList> { }

    public CardListSprite CardList;
    public Toggle Toggle;
    public bool IsSelect { get { return Toggle.isOn; } }

    public SelectChangeEvent SelectChangedEvent = new SelectChangeEvent();

    public void OnSelectChanged(bool isSelect)
    {
        if (isSelect)
            SelectChangedEvent.Invoke(this);
    }
}
