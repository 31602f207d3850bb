/*
 * Drives a chain of up to three eat/match popups from a tree of eat types and reports the path
 * chosen through it. EataMatchModel carries the request: show, with the hit card, the tree and a
 * callback, or hide. Show fills EatPopup with one card group per top-level eat type. Each
 * selection reported to OnSelectChange looks up the next level's list in eatTypeTree and either
 * opens the next popup or, when that list is empty, submits. The submitted array always has three
 * entries, padded with etNull, and goes to the model's callback and then to EatEvent.
 */
using System;
using System.Collections.Generic;
using Components;
using UnityEngine;
using UnityEngine.Events;

public class EataMatchModel
{
    public bool show;
    public ScripCardType.TScripCardNo hitCard;
    public List<ScripCardType.TEatType>[] eatTypeTree;
    public Action<ScripCardType.TEatType[]> onMatch;

    /// <summary>
    /// Used for hide requests; the other fields keep their defaults.
    /// </summary>
    public EataMatchModel(bool show)
    {
        this.show = show;
    }

    public EataMatchModel(ScripCardType.TScripCardNo hitCard,
                               List<ScripCardType.TEatType>[] eatTypeTree,
                               Action<ScripCardType.TEatType[]> onMatch)
    {
        this.hitCard = hitCard;
        this.eatTypeTree = eatTypeTree;
        this.onMatch = onMatch;
        show = true;
    }
}

public class EatMatchPopupManager : ModelingViewInTime<EataMatchModel>
{
    [Serializable]
    public class TEatEvent : UnityEvent<ScripCardType.TEatType[]> { }

    public TEatEvent EatEvent;

    private Action<ScripCardType.TEatType[]> onMatch;

    public EatMatchPopup EatPopup;
    public EatMatchPopup MatchPopup1;
    public EatMatchPopup MatchPopup2;

    public GameObject Background;

    private int[] m_selectIndex = new int[3];
    private List<ScripCardType.TEatType>[] m_eatTypeTree;
    private ScripCardType.TScripCardNo m_cardNo;
    
    void Awake()
    {
        EatPopup.gameObject.SetActive(false);
        MatchPopup1.gameObject.SetActive(false);
        MatchPopup2.gameObject.SetActive(false);
    }

    protected override void UpdateModel(EataMatchModel model, ref float timeTaken)
    {
        // The callback is replaced on every model, so a hide model sets it to null.
        onMatch = model.onMatch;
        if (model.show)
        {
            Show(model.hitCard, model.eatTypeTree);
        }
        else
        {
            Hide();
        }
    }

    public void Show(ScripCardType.TScripCardNo cardNo, List<ScripCardType.TEatType>[] eatTypeTree)
    {
        m_eatTypeTree = eatTypeTree;
        m_cardNo = cardNo;

        // -1 marks a level as unchosen; a level's list is only read after the choices before it
        // are set.
        m_selectIndex[0] = -1;
        m_selectIndex[1] = -1;
        m_selectIndex[2] = -1;
        var data = generateLevelData(0);

        EatPopup.Show();
        EatPopup.UpdateView(data);

        Background.SetActive(true);
    }

    public void Hide()
    {
        // Background's active state serves as the shown flag, so Hide does nothing when already
        // hidden.
        if ( !Background.activeSelf )
            return;

        EatPopup.Hide();
        MatchPopup1.Hide();
        MatchPopup2.Hide();

        Background.SetActive(false);
    }

    private void SubmitSelection(int levelCount)
    {
        var result = new ScripCardType.TEatType[3];
        int i = 0;
        for (; i < levelCount; ++i)
        {
            result[i] = GetLevelEatType(i);
        }

        for (; i < 3; ++i)
        {
            result[i] = ScripCardType.TEatType.etNull;
        }

        if( onMatch != null )
        {
            onMatch(result);
        }

        EatEvent.Invoke(result);
    }

    public void OnSelectChange(EatMatchPopup pop, int index)
    {
        if (pop == EatPopup)
        {
            m_selectIndex[0] = index;
            var data2 = generateLevelData(1);

            // A new top-level choice reopens the second popup with fresh data and hides the third,
            // whose options came from the old choice.
            if (data2.Count > 0)
            {
                MatchPopup1.Show();
                MatchPopup1.UpdateView(data2);
                MatchPopup2.Hide();
            }
            else
            {
                // This eat type has no second level, so the single choice is submitted.
                SubmitSelection(1);
            }
        }
        else if (pop == MatchPopup1)
        {
            m_selectIndex[1] = index;
            var data3 = generateLevelData(2);

            if (data3.Count > 0)
            {
                MatchPopup2.Show();
                MatchPopup2.UpdateView(data3);
            }
            else
            {
                SubmitSelection(2);
            }
        }
        else if (pop == MatchPopup2)
        {
            m_selectIndex[2] = index;
            SubmitSelection(3);
        }
    }

    private List<ScripCardType.TScripCardNo[]> generateLevelData(int level)
    {
        int index = GetLevelEatTypeIndex(level);
        return EatTypeToCardList(m_eatTypeTree[index]);
    }

    int GetLevelEatTypeIndex(int level)
    {
        // Level 0 uses tree[0]. Level 1 uses the chosen top-level type's number plus one. Level 2
        // uses that value times 6, plus 1, plus the chosen level-1 type's number. For example, top
        // type 2 then level-1 type 4 gives tree[3], then tree[3 * 6 + 1 + 4] = tree[23].
        var eatTypeIndex = 0;
        if (level == 1)
        {
            eatTypeIndex = ((int)m_eatTypeTree[0][m_selectIndex[0]] + 1);
        }
        else if (level == 2)
        {
            var levele1Index = (int)m_eatTypeTree[0][m_selectIndex[0]] + 1;
            eatTypeIndex = levele1Index * 6 + 1 + (int)m_eatTypeTree[levele1Index][m_selectIndex[1]];
        }
        return eatTypeIndex;
    }

    private ScripCardType.TEatType GetLevelEatType(int level)
    {
        // The popup's selection index is a position in this level's list, because each popup
        // builds its groups in list order.
        return m_eatTypeTree[GetLevelEatTypeIndex(level)][m_selectIndex[level]];
    }

    private List<ScripCardType.TScripCardNo[]> EatTypeToCardList(IEnumerable<ScripCardType.TEatType> eatTypes)
    {
        var ata = new List<ScripCardType.TScripCardNo[]>();
        foreach (var item in eatTypes)
        {
            // One card array per eat type, all built around the same hit card m_cardNo.
            ata.Add(CardHelper.EatTypeToCardList(m_cardNo, item));
        }

        return ata;
    }
}
