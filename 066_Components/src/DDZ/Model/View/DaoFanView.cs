/*
 * Renders a DaoFanModel as per-seat buttons, the asking seat's bubble, sound and button press, and
 * the per-seat info panels. UpdateView updates the buttons and then starts HandleDaoFan without
 * awaiting it. That method awaits the press animation before touching any info panels, so the
 * panels change only after UpdateView has already returned. An empty or null infos array clears
 * all panels. A non-null onRequest becomes the tap handler for this player's button.
 */
using System.Linq;
using System.Threading.Tasks;
using Components.ServerEvent.View;
using DDZ.View;
using UnityEngine;

namespace DDZ.Model.View
{
    /// <summary>
    /// 倒反视图
    /// 包含：倒反请求按钮、头像下的倒反状态
    /// </summary>
    public class DaoFanView : Components.ModelingView<DaoFanModel>
    {
        [SerializeField] private DaoFanInfo[] _infos;
        [SerializeField] private DaoFanButton[] _buttons;
        [SerializeField] private TapDelegate selfButtonTapDelegate;
        
        [TestModel, SerializeField] private DaoFanModel testModel;
        
        private void Start()
        {
            // ClearInfos runs after the empty model is pushed, so every panel starts hidden with
            // Disabled cached.
            UpdateView(new DaoFanModel());
            ClearInfos();
        }

        public override Task UpdateView(DaoFanModel model)
        {
            ShowButton(model);
            HandleDaoFan(model);
            if (model.infos == null || model.infos.Length == 0)
            {
                ClearInfos();
            }

            if (model.onRequest != null)
            {
                selfButtonTapDelegate.SetTapHandler(model.onRequest);
            }

            return Task.CompletedTask;
        }

        private void ClearInfos()
        {
            foreach (var daoFanInfo in _infos)
            {
                daoFanInfo.Clear();
            }
        }

        private void ShowButton(DaoFanModel model)
        {
            if (model.opType == null)
            {
                return;
            }

            // opType[i] drives _buttons[i], so opType must be no longer than _buttons.
            for (int i = 0; i < model.opType.Length; i++)
            {
                _buttons[i].Show(model.opType[i]);
            }
        }

        private async Task HandleDaoFan(DaoFanModel model)
        {
            var type = model.askDaoFanType;
            var seat = model.askDaoFanSeat;
            if (type == DaoFanType.Disabled)
            {
                return;
            }
            
            PlaySpeech(model);
            // The seat's enum value doubles as the index into _buttons and _infos.
            await _buttons[(int) seat].PlayPressButtonAnim();

            // Fan updates every seat's panel except the dealer's, with the loop index used as both
            // panel index and seat value. Any other type updates only the asking seat.
            if (type == DaoFanType.Fan)
            {
                for (int i = 0; i < _infos.Length; i++)
                {
                    var seatSeat =(GameBase.TSeatType) i;
                    if (seatSeat == model.dealerSeat)
                    {
                        continue;
                    }
                    UpdateInfo(model, i);
                }
            }
            else
            {
                UpdateInfo(model, (int) seat);
            }
        }

        private void UpdateInfo(DaoFanModel model, int seat)
        {
            // A seat missing from infos keeps its current panel unchanged.
            var info = model.infos.FirstOrDefault(x => x.seat == (GameBase.TSeatType) seat);
            if (info != null)
            {
                _infos[seat].UpdateInfo(model.askDaoFanType, info.multiplier);
            }
        }

        private void PlaySpeech(DaoFanModel model)
        {
            var type = model.askDaoFanType;
            var seat = model.askDaoFanSeat;
            
            // 只有倒\跟\反会显示气泡和音效，不叫不显示
            var str = GetDaoFanTypeName(type);
            if (!string.IsNullOrEmpty(str))
            {
                model.onUpdateBubble((int) seat, str);
                DDZAudioSourceMgr.Instance.PlayDaoFan(seat, type);
            }
        }

        /// <summary>
        /// The returned labels are shown in the bubble, and the empty string for other types
        /// suppresses both the bubble and the sound.
        /// </summary>
        private string GetDaoFanTypeName(DaoFanType type)
        {
            switch (type)
            {
                case DaoFanType.Dao:
                    return "倒";
                case DaoFanType.Gen:
                    return "跟";
                case DaoFanType.Fan:
                    return "反";
                default:
                    return "";
            }
        }
    }
}
