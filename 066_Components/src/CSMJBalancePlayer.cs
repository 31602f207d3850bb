/*
 * Fills one Changsha-mahjong settlement row on top of MahjongBalancePlayer. Start hides every bird
 * marker and both extra panels. UpdateInfo casts the character to CSMJRoomCharacter, then shows
 * the birds, the qishouhu score and the piao balance. The score and money overrides choose their
 * values from the same flags. Passing any other character type makes the casts throw.
 */
using UnityEngine;
using UnityEngine.UI;
using Mahjong;

public class CSMJBalancePlayer : MahjongBalancePlayer
{
    [SerializeField] private GameObject[] _birdObjects;

    [SerializeField] private DigitSprite _qishouhuScore;
    [SerializeField] private DigitSprite _piaoBalance;
    [SerializeField] private Image _piaoIcon;
    [SerializeField] private Sprite _birdValidSprite;
    [SerializeField] private Sprite _birdInvalidSprite;

    public Sprite iconPiaoWin;
    public Sprite iconPiaoLose;

    protected override void Start()
    {
        base.Start();
        for (int i = 0; i < _birdObjects.Length; i++)
        {
            _birdObjects[i].SetActive(false);
        }
        TogglePiaoBalance(false);
        ToggleQiShouHuScore(false);
    }

    public override void UpdateInfo(MahjongRoomCharacter chr)
    {
        base.UpdateInfo(chr);
        var chara = (CSMJRoomCharacter)chr;
        int i = 0;
        // Zero birds are skipped. Positive birds get the valid sprite and negative ones the
        // invalid sprite, filling slots in order, and birds beyond the slot count are dropped.
        // Example: {3, 0, -1} fills slot 0 as valid and slot 1 as invalid, and slots not reached
        // keep their current state.
        foreach (int bird in chara.birds)
        {
            if (bird != 0)
            {
                if (i >= _birdObjects.Length)
                {
                    break;
                }
                Sprite sprite = (bird > 0) ? _birdValidSprite : _birdInvalidSprite;
                GameObject go = _birdObjects[i];
                _birdObjects[i].SetActive(true);
                go.GetComponent<Image>().sprite = sprite;
                i++;
            }
        }
        ToggleQiShouHuScore(chara.HasQiShouHu);
        if (chara.HasQiShouHu)
        {
            Utils.PlayNumberAnimation(_qishouhuScore, chara.qishouhuScore, _highlightColor);
        }
        // The panel shows only when isPiao and showPiaoBalance are both true, but the number and
        // icon are refreshed whenever isPiao is true.
        TogglePiaoBalance(chara.isPiao && chara.showPiaoBalance);
        if (chara.isPiao)
        {
            // The colour uses the positive colour only for values above zero, while the icon
            // counts zero as a win. A balance of 0 therefore shows the negative colour with the
            // win icon.
            Utils.PlayNumberAnimation(_piaoBalance, chara.piaoBalance,
                chara.piaoBalance > 0 ? _positiveColor : _negativeColor);
            _piaoIcon.sprite = chara.piaoBalance >= 0 ? iconPiaoWin : iconPiaoLose;
        }
    }

    /// <summary>
    /// Without qishouhu the total score is shown; with it, the normal score is shown, because
    /// UpdateInfo displays the qishouhu score separately.
    /// </summary>
    protected override int GetGameScore(MahjongRoomCharacter chr)
    {
        if (!((CSMJRoomCharacter)chr).HasQiShouHu)
        {
            return chr.totalScore;
        }

        return chr.normalScore;
    }

    protected override long GetMoneyChange(MahjongRoomCharacter chr)
    {
        CSMJRoomCharacter chara = (CSMJRoomCharacter)chr;
        if (chara.isPiao && chara.showPiaoBalance)
        {
            // Takes the displayed piao balance out of the chips won. Example: 500 won with a piao
            // balance of 120 gives 380.
            return chara.m_WonChip - chara.piaoBalance;
        }
        
        return base.GetMoneyChange(chr);
    }
    
    private void TogglePiaoBalance(bool isOn)
    {
        // Toggles the parent object, so anything grouped with the digits hides together with them.
        _piaoBalance.transform.parent.gameObject.SetActive(isOn);
    }
    
    private void ToggleQiShouHuScore(bool isOn)
    {
        _qishouhuScore.transform.parent.gameObject.SetActive(isOn);
    }
}
