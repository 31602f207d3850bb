/*
 * Shows or hides the friend-name title through animator triggers. ShowName publishes a Model on
 * the given pub-sub, or on App.viewModelPubsub when none is passed.
 */
using System.Threading.Tasks;
using UnityEngine;
using Nornerio.Bamboo.PubSub;

namespace Components.Friends
{
    /// <summary>
    /// 用户顶部说明，【[xxx]"的家"】
    /// </summary>   
    public class FriendTitleView : ModelingView<FriendTitleView.Model>
    {
        [SerializeField]
        private Animator friendNameAnimator;
        [SerializeField]
        private UI.FlagView friendName;
        [SerializeField]
        private string nameAfter = "的家";

        /// <summary>
        /// Trigger hashes are computed once and shared by every instance.
        /// </summary>
        private static readonly int Show = Animator.StringToHash("show");
        private static readonly int Hide = Animator.StringToHash("hide");

        public struct Model
        {
            public string FriendName;
        }

        public override Task UpdateView(Model model)
        {
            // A null or empty name fires hide and leaves the previous text in place.
            if (!string.IsNullOrEmpty(model.FriendName))
            {
                this.friendName.txtInfo.text = model.FriendName + this.nameAfter;
                this.friendNameAnimator.SetTrigger(Show);
            }
            else
            {
                this.friendNameAnimator.SetTrigger(Hide);
            }

            return Task.CompletedTask;
        }

        public static void ShowName(string nickName, string userName, IPub pub = null)
        {
            // An empty or null nickname falls back to userName, for example ("", "bob") gives
            // "bob".
            var name = string.IsNullOrEmpty(nickName) ? userName : nickName;
            pub = pub ?? App.viewModelPubsub;
            pub.Publish(new Model
            {
                FriendName = name
            });
        }
    }
}
