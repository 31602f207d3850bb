/*
 * Shows one or two taxi icons. PlayTaxiCount turns on the root object and the left icon for any
 * count, and the right icon for counts above 1. Reset hides all three.
 */
using ChinesePokerAI;
using Common;
using Common.GameModel;
using Components.Card;
using Cheers;
using UnityEngine;
using UnityEngine.Serialization;

namespace PDK.View
{
    public class TaxiCountView : MonoBehaviour
    {
        public GameObject leftTaxi;
        public GameObject rightTaxi;

        public void PlayTaxiCount(int taxiCount)
        {
            leftTaxi.SetActive(true);
            // Nothing here turns the right icon off, so a count of 1 after a count of 2 still
            // shows both icons unless Reset ran in between.
            if (taxiCount>1)
            {
                rightTaxi.SetActive(true);
            }
            gameObject.SetActive(true);
        }

        [ClickMe]
        public void Reset()
        {
            leftTaxi.SetActive(false);
            rightTaxi.SetActive(false);
            gameObject.SetActive(false);
        }
        
        /// <summary>
        /// Editor hooks that show one or two icons.
        /// </summary>
        [ClickMe]
        private void PlayOneTaxi()
        {
            PlayTaxiCount(1);
        }
        
        [ClickMe]
        private void PlayTwoTaxi()
        {
            PlayTaxiCount(2);
        }
    }
}
