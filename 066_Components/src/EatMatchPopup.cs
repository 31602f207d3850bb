/*
 * A popup that shows several candidate card groups as toggles and reports which one is picked.
 * UpdateView rebuilds one SelectableCardList per card-number array under ListGroup.
 * OnCardListSelectChanged records the picked list and raises SelectChangedEvent with its position,
 * which equals the position of its array in the input. Show and Hide switch the GameObject and an
 * optional Animator "Visible" flag, and Hide also destroys the built lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Components;
using Components.Audio;
using static Components.App;
using Components.ResourceDatabase;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class EatMatchPopup : MonoBehaviour
{
    [Serializable]
    public class SelectChangeEvent : UnityEvent<EatMatchPopup, int> { }

    [SerializeField]
    private ScripCardSprite CardPrefab;
    [SerializeField]
    private SelectableCardList CardListPrefab;
    [SerializeField]
    private ToggleGroup ListGroup;

    private Animator m_Animator;
    Animator Animator
    {
        // Looked up on first use and cached once found; callers check for null because the object
        // may have no Animator.
        get
        {
            if ( m_Animator == null )
            {
                m_Animator = GetComponent<Animator>();
            }
            return m_Animator;
        }
    }

    public SelectableCardList Selection { get; private set; }

    public bool Visible { get { return gameObject.activeSelf; } }

    private List<SelectableCardList> m_CardList = new List<SelectableCardList>();

    public void Show()
    {
        gameObject.SetActive(true);
        if (Animator != null)
        {
            Animator.SetBool("Visible", true);
        }
    }

    public void UpdateView(IEnumerable<ScripCardType.TScripCardNo[]> list)
    {
        Clear();

        foreach (var item in list)
        {
            var cardList = InstantiateCardList(item);
            // Parenting with worldPositionStays false keeps the prefab's local layout; its cards
            // are then placed without animation.
            cardList.transform.SetParent(ListGroup.transform, false);
            cardList.CardList.UpdateChildrenTransform(false);
            cardList.Toggle.group = ListGroup;
            m_CardList.Add(cardList);
        }

        // With a single choice it is selected at once, so the owner gets the event without a
        // click.
        if ( m_CardList.Count == 1 )
        {
            OnCardListSelectChanged(m_CardList[0]);
        }
        else
        {
            // With several choices the listeners are attached one frame later, so
            // SelectChangedEvent invocations from the new lists during this frame are not
            // forwarded.
            StartCoroutine( DelayFrame(()=>
            {
                foreach (var item in m_CardList)
                    item.SelectChangedEvent.AddListener(OnCardListSelectChanged);
            } ) );
        }
    }

    IEnumerator DelayFrame(Action action)
    {
        yield return null;
        action();
    }

    public void Hide()
    {
        Clear();

        if ( gameObject.activeSelf )
        {
            if (Animator != null)
            {
                Animator.SetBool("Visible", false);
            }
            
            gameObject.SetActive(false);
        }
    }

    private void Clear()
    {
        foreach (var item in m_CardList)
        {
            // Toggle listeners are removed before the object is destroyed; Destroy only takes
            // effect at the end of the frame.
            item.Toggle.onValueChanged.RemoveAllListeners();
            item.CardList.Clear(true);
            UnityEngine.Object.Destroy(item.gameObject);
        }

        m_CardList.Clear();

        Selection = null;
    }

    public void OnCardListSelectChanged(SelectableCardList list)
    {
        // Reselecting the current list raises nothing and plays no sound.
        if (list == Selection)
            return;

        Selection = list;

        SelectChangedEvent.Invoke(this, m_CardList.IndexOf(Selection));
        App.AudioManager.PlayOneShot(AudioTag.SoundEffectZpChiPengBi, AudioSourceType.Sound);
    }

    private SelectableCardList InstantiateCardList(ScripCardType.TScripCardNo[] cardNos)
    {
        var cardlist = Instantiate<SelectableCardList>(CardListPrefab);

        var cards = new Components.Card.CardSpriteBase[cardNos.Length];
        for (int i = 0; i < cardNos.Length; ++i)
        {
            cards[i] = Instantiate(CardPrefab);
            // The enum number is stored as the card's int Value.
            cards[i].Value = (int)cardNos[i];
            cards[i].transform.localRotation = Quaternion.identity;
        }

        cardlist.CardList.AddRange(cards, false);
        return cardlist;
    }

    public SelectChangeEvent SelectChangedEvent;
}
