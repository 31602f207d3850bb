/*
 * Plays a one-shot flying-object animation whenever a money-change model arrives, then applies the
 * first change to an optional money text and runs the model's callbacks. UpdateModel hides the
 * view for an empty model, and otherwise starts a RunAnim coroutine. A serial counter shared by
 * all runs makes sure that only the most recently started run hides the view when it ends.
 */
using Nornerio.Bamboo.Utils;
using GameBase;
using UnityEngine;
using Components;
using Components.Attributes;
using Components.PlayerInfo;
using Components.UI;
using System.Collections;
using Components.Avatar;
using UnityEngine.UI;
using Components.Card;
using GameModel;
using static Components.App;

namespace Common.GameModel.View
{
    public class MoneyChangeAnimView : ModelingViewInTime<MoneyChangeAnimModel>
    {
        /// <summary>
        /// Seconds the flying object stays alive before it is destroyed and the callbacks run.
        /// </summary>
        [SerializeField]
        float tAnim = 1;

        public GameObject prefFlyAnim;
        public Transform prefSrc;

        [AllowNone]
        public Text txtMoney;

        /// <summary>
        /// Incremented by each RunAnim. For example, if runs 1 and 2 overlap, animSerial is 2 when
        /// run 1 ends, so only run 2 hides the view.
        /// </summary>
        int animSerial;

        protected override void UpdateModel(MoneyChangeAnimModel model, ref float timeTaken)
        {
            bool bActive = !model.changes.IsNullOrEmpty();
            // Deactivating the GameObject also stops any RunAnim coroutines still running on it.
            gameObject.SetActive(bActive);
            if (bActive)
            {
                StartCoroutine(RunAnim(model));
            }
        }

        IEnumerator RunAnim(MoneyChangeAnimModel model)
        {
            int serial = ++animSerial;
            // The instance is parented to prefSrc and reset to zero local position and unit scale,
            // so it starts exactly at the source anchor.
            GameObject heart = Instantiate(prefFlyAnim);
            heart.transform.SetParent(prefSrc);
            heart.transform.localPosition = Vector3.zero;
            heart.transform.localScale = Vector3.one;
            if (model.onStartFlyHeart != null)
            {
                model.onStartFlyHeart();
            }
            yield return new WaitForSeconds(tAnim);
            Destroy(heart);
            // Deactivation, done only by the most recently started animation, comes after Destroy
            // and before the callbacks; this coroutine keeps running only because it is already
            // past its final yield.
            if (serial == animSerial)
            {
                gameObject.SetActive(false);
            }
            if (txtMoney != null)
            {
                // Only the first entry of changes is applied to the text, even when the model
                // carries several.
                var change = model.changes[0];
                MoneyChangeView.AddMoney(txtMoney, change.delta);
            }
            if(model.onComplete != null)
            {
                model.onComplete();
            }
        }
    }
}
