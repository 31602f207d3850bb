/*
 * Spawns short-lived effect objects for BaoPai, played cards and HandOfBigTwo, each placed at a
 * seat's anchor. Each public Play method starts its own coroutine, so several effects can run at
 * once. The coroutine instantiates a prefab under the anchor indexed by the seat's integer value,
 * waits, then destroys the object. The BaoPai path also sets an Animator "Loop" flag between its
 * first clip and the rest of its showing time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameBase;
using ZalnoRa;
using static ChinesePokerAI.CardsCommon;
using Cinemachine;
using DG.Tweening;
using Components;
using PokerGames;
using Common;
namespace PokerGames.BT.Script
{
    public class EffectsMgr : MonoBehaviour
    {
        [Header("包牌特效")]
        public GameObject BaoPaiPrefab;          //包牌特效Prefab
        /// <summary>
        /// Indexed by (int)TSeatType, so every anchor array needs an entry for each seat value
        /// passed in.
        /// </summary>
        public Transform[] BaoPaoSrcPositions;   // 包牌高亮显示

        [Header("出牌特效")]
        public GameObject[] OutCardsPrefab;         //出牌特效Prefab
        public Transform[] OutCardsSrcPositions;    //出牌起始显示

        [Header("大二未出特效")]
        public GameObject HandOfBigTwoPrefab;  //大二未出
        public Transform[] HandOfBigTwoPositions;   //大二未出起始显示

        /// <summary>
        /// Total seconds each effect object lives before it is destroyed.
        /// </summary>
        public float BaoPaiShowingTimeSec = 2.5f;
        public float OutCardsShowingTimeSec = 2.5f;
        public float HandOfBigTwoShowingTimeSec = 2.5f;
   
 
        void Awake()
        {
            // Shrinks this object to a hundredth of its authored scale, once, when the component
            // first wakes.
            transform.localScale *= 0.01f;
        }

        public void playBaoPaiEffect(
            TSeatType stBaoPaiPlayer
            )
        {
            StartCoroutine(DoBaoPaiEffection(stBaoPaiPlayer));
            
        }

        
        IEnumerator DoBaoPaiEffection(
            TSeatType stBaoPaiPlayer
            )
        {          
            // Parenting with worldPositionStays true keeps the prefab's world pose. The next three
            // lines then snap it onto the anchor and reset local scale and rotation, so the
            // anchor's transform decides placement.
            var obj = Instantiate(BaoPaiPrefab, BaoPaoSrcPositions[(int) stBaoPaiPlayer].transform, true);
            obj.transform.position = BaoPaoSrcPositions[(int)stBaoPaiPlayer].position;
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.identity;
            
            obj.SetActive(true);

            // Needs an Animator whose layer 0 reports at least one clip, since element 0 is read
            // directly.
            var lenOfClip = obj.GetComponent<Animator>().GetCurrentAnimatorClipInfo(0);
            var startTime = lenOfClip[0].clip.length;
            // Lets the first clip play through once before the looping state is switched on.
            yield return new WaitForSeconds((float)lenOfClip[0].clip.length);
            
            obj.GetComponent<Animator>().SetBool("Loop", true);
            // Waits out the rest of the showing time, so the object lives about
            // BaoPaiShowingTimeSec in total. For example, a 1 s clip with 2.5 s showing waits 1 s,
            // then 1.5 s.
            yield return new WaitForSeconds((float) (BaoPaiShowingTimeSec - startTime));
            
            Destroy(obj);
            
        }


        public void PlayOutCardsEffect(
            TSeatType stOutCardsPlayer,
            int outPrefabIdx
        )
        {
            StartCoroutine(DoPlayOutCardsEffect(stOutCardsPlayer, outPrefabIdx));        
        }
        
        /// <summary>
        /// Public so a caller can yield on it and wait for the effect to end, rather than starting
        /// it and moving on.
        /// </summary>
        public IEnumerator DoPlayOutCardsEffect(
            TSeatType stOutCardsPlayer,
            int outPrefabIdx
            )
        {       
            // outPrefabIdx must be within OutCardsPrefab. A null entry in that slot shows nothing
            // and ends the coroutine at once.
            var prefab = OutCardsPrefab[outPrefabIdx];
            if (prefab != null)
            {
                var obj = Instantiate(prefab, OutCardsSrcPositions[(int) stOutCardsPlayer].transform, true);
                obj.transform.position = OutCardsSrcPositions[(int) stOutCardsPlayer].position;
                obj.transform.localScale = Vector3.one;
                obj.transform.localRotation = Quaternion.identity;
                obj.SetActive(true);
                yield return new WaitForSeconds(OutCardsShowingTimeSec);
                Destroy(obj);
            }
        }

        public void PlayHandOfBigTwoEffect(
            TSeatType stHandOfBigTwoPlayer
        )
        {
            StartCoroutine(DoPlayHandOfBigTwoEffect(stHandOfBigTwoPlayer));
        }

        public IEnumerator DoPlayHandOfBigTwoEffect(
            TSeatType stOutCardsPlayer
        )
        {
            var obj = Instantiate(HandOfBigTwoPrefab, HandOfBigTwoPositions[(int) stOutCardsPlayer].transform, true);
            obj.transform.position = HandOfBigTwoPositions[(int) stOutCardsPlayer].position;
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.identity;
            obj.SetActive(true);
            yield return new WaitForSeconds(HandOfBigTwoShowingTimeSec);
            Destroy(obj);
        }
    }
}
