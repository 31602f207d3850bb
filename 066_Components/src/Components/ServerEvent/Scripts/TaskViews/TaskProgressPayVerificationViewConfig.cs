/*
 * Progress config for pay tasks. It shows a customer-service feedback button and a verify-pay
 * button only while progress is below Max and the matching handler exists. Verify-pay is
 * rate-limited by a cooldown shown as a per-second countdown on the button. Init resumes any
 * cooldown left from lastVerifyPayDateTime, and each click starts a full one. The countdown runs
 * as a looping DOTween sequence with this component as its id.
 */
using System;
using Components.UI;
using DG.Tweening;
using UnityEngine.Events;
using Nornerio.CoreData.Events.Extends;

namespace Components.ServerEvent.Scripts.TaskViews {
    public class TaskProgressPayVerificationViewConfig : TaskProgressViewConfigBase {
        public FlagView openCustomerServiceBtn;
        public FlagView verifyPayBtn;
        public float VerifyPayCooldownTime = 10f;

        public override void Init(TaskProgressModel progressModel) {
            // A task counts as complete when Progress is at or above Max, so Progress 5 with Max 5
            // hides both buttons.
            bool isComplete = progressModel.Progress >= progressModel.Max;
            
            openCustomerServiceBtn.Show(progressModel.PayFeedbackTitle);
            openCustomerServiceBtn.Show(!isComplete && progressModel.OnGivePayFeedback != null).SetSingleListener(() => {
                progressModel.OnGivePayFeedback.Invoke();
            });
            verifyPayBtn.Show(progressModel.PayVerificationTitle);
            // Interactivity is restored first because a resumed cooldown turns it off again.
            verifyPayBtn.btn.interactable = true;
            // MinValue means no verification yet. With a 10-second cooldown and a verification 3.4
            // s ago, 6.6 s remain, which is cast to a 6-second countdown.
            if(progressModel.lastVerifyPayDateTime != DateTime.MinValue){//超过上次验证时间十秒后才允许调用
                var timeDifference = (DateTime.Now - progressModel.lastVerifyPayDateTime).TotalSeconds;
                if(VerifyPayCooldownTime - timeDifference > 0){
                    var allTime = VerifyPayCooldownTime - timeDifference;
                    ShowCooldownTime((int)allTime,progressModel);
                }
            }
            
            // Visibility also needs IsVerifyPaySupport to return true. The click invokes
            // OnVerifyPay and then starts the full cooldown.
            verifyPayBtn.Show(!isComplete && progressModel.OnVerifyPay != null && (progressModel?.IsVerifyPaySupport() ?? false)).SetSingleListener(() => {
                progressModel.OnVerifyPay.Invoke();
                ShowCooldownTime((int)VerifyPayCooldownTime,progressModel);
            });
            }
            
        void ShowCooldownTime(int countdownTime,TaskProgressModel progressModel){
            // Killing by this id stops an earlier countdown, so two loops never write the label at
            // once.
            DOTween.Kill(this);
            verifyPayBtn.btn.interactable = false;
            DOTween.Sequence()
                .SetId(this)
                .AppendCallback(() => {
                    // The first callback runs at once. A countdown of 3 shows 3, 2 and 1 with the
                    // seconds suffix one second apart, then the title with the button enabled. The
                    // endless loop reapplies the title every second until the next kill.
                    if(countdownTime > 0){
                        verifyPayBtn.Show($"{countdownTime--}秒");
                    }else{
                        verifyPayBtn.Show(progressModel.PayVerificationTitle);
                        verifyPayBtn.btn.interactable = true;
                    }
                })
                .AppendInterval(1f) // 等待 1 秒
                .SetLoops(-1);
        }
    }
}
