/*
 * Shows one seat's multiplier text when chongGuanBeiShu is positive, then hides that seat's object
 * again after showTime through a DOTween sequence. The seat enum value indexes both the text array
 * and the seat array directly.
 */
using DG.Tweening;
using NCMJ.Model;
using UnityEngine;
using UnityEngine.UI;

namespace NCMJ.View
{
    [PrettyLog.Provider("3DNCMJ", "score view", "red", "white")]
    public class ChongGuanView : Components.ModelingViewInTime<ChongGuanModel>
    {
        [SerializeField] private Text[] chongguanTexts;
        [SerializeField] private GameObject[] seats;
        [SerializeField] private float showTime;

        [TestModel("模型")] public ChongGuanModel ChongGuanModel;

        protected override void UpdateModel(ChongGuanModel model, ref float timeTaken)
        {
            // A zero or negative multiplier changes nothing, and timeTaken keeps whatever value
            // the caller passed in.
            if (model.chongGuanBeiShu <= 0)
                return;
            
            int seat = (int) model.seat;
            chongguanTexts[seat].text = model.chongGuanBeiShu.ToString();
            seats[(int) model.seat].gameObject.SetActive(true);
            
            var seq = DOTween.Sequence();
            seq.AppendInterval(showTime).AppendCallback(() =>
            {
                seats[(int) model.seat].gameObject.SetActive(false);
            });
        }
    }
}
