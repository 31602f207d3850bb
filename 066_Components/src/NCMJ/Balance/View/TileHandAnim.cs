/*
 * Builds the winning hand as 3D tiles in front of the main camera and animates it into view.
 * MakeWinHand fills the TileHand with groups and loose tile codes, optionally styles each tile,
 * and leaves it at zero scale. ShowWinHandCo then scales it, turns the directional light, and
 * returns a tween that reveals the tiles one per frame while rotating the hand into place. From
 * then on, Update keeps moving the hand, and after the rotation also turning it, toward a pose
 * fixed relative to the camera. ResetWinHand restores the light and clears the hand.
 */
using System;
using System.Collections;
using System.Linq;
using Components;
using Components.Cam;
using Cheers;
using DG.Tweening;
using Mahjong;
using UnityEngine;

namespace NCMJ.Balance.View
{
    public class TileHandAnim : MonoBehaviour
    {
        [SerializeField] TileHand _winHand;

        /// <summary>
        /// 胡牌时灯光光方向
        /// </summary>
        [SerializeField, Components.Attributes.AllowNone] Light _tileDirLight;

        /// <summary>
        /// 胡牌手牌在视口中的位置
        /// </summary>
        public Vector3 winHandOffset = new Vector3(0.5f, 0.15f, 1.2f);

        /// <summary>
        /// 胡牌手牌相对相机的欧拉角
        /// </summary>
        public Vector3 winHandEulerAngles = new Vector3(-50, 0f, 0f);

        /// <summary>
        /// 胡牌手牌动画持续时间
        /// </summary>
        public float winHandAnimTime = 1f;

        /// <summary>
        /// 胡牌手牌移动速度
        /// </summary>
        public float winHandSpeed = 5f;

        /// <summary>
        /// 胡牌手牌转动角速度
        /// </summary>
        public float winHandAngularSpeed = 5f;

        /// <summary>
        /// 胡牌时灯光的欧拉角度
        /// </summary>
        public Vector3 tileDirLightEulerAngles = new Vector3(90, 0, 0);

        /// <summary>
        /// The base scale used by ShowWinHandCo, before it shrinks the hand for extra groups.
        /// </summary>
        [SerializeField] Vector3 m_WinHandScale = new Vector3(1.3f, 1.3f, 1.3f);

        /// <summary>
        /// 胡牌时灯光光原欧拉角度
        /// </summary>
        Quaternion? _tileDirLightRotation;

        /// <summary>
        /// 是否自动设置胡牌手牌坐标
        /// </summary>
        bool _isWinHandAutoPos;
        /// <summary>
        /// 是否自动设置胡牌手牌欧拉角
        /// </summary>
        bool _isWinHandAutoRot;

        Vector3 winHandPos
        {
            // Viewport coordinates: x 0.5 is the horizontal centre, y 0.15 is near the bottom, and
            // z 1.2 is the distance in world units in front of the camera.
            get { return mainCam.ViewportToWorldPoint(winHandOffset); }
        }
        Quaternion winHandRot
        {
            get { return mainCam.transform.rotation * Quaternion.Euler(winHandEulerAngles); }
        }

        /// <summary>
        /// The camera is looked up on every access, so the target pose follows whichever camera is
        /// current.
        /// </summary>
        Camera mainCam { get { return SingletonSceneMonoBehaviour<CameraManager>.FindInstance.CurrentMainCamera; } }

        public void MakeWinHand(HandGroupInfo[] handGroups, int[] handTileCodes, Action<Tile> tileFxSetter)
        {
            // The tile count covers loose and grouped tiles, for example two groups of three plus
            // eight loose codes give 14.
            int tileCount = handTileCodes.Length;
            foreach (var group in handGroups)
                tileCount += group.tileCodes.Length;
            _winHand.tileCount = tileCount;
            _winHand.CreateHand(false);
            foreach (var group in handGroups)
            {
                _winHand.AddGroup(group.tileCodes,group.type);
            }
            int i = 0;
            // Loose tiles get their codes in the order of handTileCodes, one code per ungrouped
            // tile.
            foreach (var tile in _winHand.UngroupedTiles)
            {
                tile.Code = handTileCodes[i];
                i++;
            }
            _winHand.SortAndArrange(false, 0.1f);

            // The hand starts invisible at zero scale; ShowWinHandCo gives it its real scale.
            _winHand.transform.localScale = Vector3.zero;
            if (tileFxSetter != null)
                _winHand.tiles.ForEach(tileFxSetter);
        }

        /// <summary>
        /// 组合胡牌手牌
        /// </summary>
        /// <param name="handGroups"></param>
        /// <param name="handTileCodes"></param>
        /// <param name="zhengJingCode"></param>
        /// <param name="fuJingCode"></param>
        public void MakeWinHand(HandGroupInfo[] handGroups, int[] handTileCodes, int zhengJingCode, int fuJingCode)
        {
            // Tiles matching either the zhengJing or the fuJing code get the green front style;
            // all other tiles are left as they are.
            var jingCodes = new[] { zhengJingCode, fuJingCode };
            Action<Tile> fxSetter = tile =>
            {
                if (jingCodes.Contains(tile.Code)) // 正精副精
                {
                    tile.SetRenderStyle(TileRenderStyle.Green, Tile.MaterialSlots.Front);
                }
            };
            MakeWinHand(handGroups, handTileCodes, fxSetter);
        }

        public Tween ShowWinHandCo()
        {
            // Following the camera position starts at once, but following its rotation waits for
            // the rotation tween to finish so the two don't fight.
            _isWinHandAutoPos = true;
            var rt = _winHand.transform;
            var targetRot = winHandRot;
            // 灯光
            if (_tileDirLight != null)
            {
                // The light's original rotation is saved so that ResetWinHand can put it back.
                _tileDirLightRotation = _tileDirLight.transform.rotation;
                _tileDirLight.transform.rotation = targetRot * Quaternion.Euler(tileDirLightEulerAngles);
            }

            // The hand starts turned -90 degrees about world up from its final rotation and is
            // tweened into place.
            rt.rotation = Quaternion.AngleAxis(-90, Vector3.up) * targetRot;
            // The scale shrinks by 0.1 for each group beyond three, for example five groups give
            // 1.3 - 0.2 = 1.1 on each axis; three or fewer keep 1.3.
            rt.localScale = m_WinHandScale - Vector3.one * Mathf.Max(_winHand.Groups.Count() - 3, 0) * 0.1f;

            var tiles = _winHand.tiles.ToArray();
            // Join places the rotation at the same time as the callback, so the tile reveal and
            // the rotation start together.
            return DOTween.Sequence()
                .AppendCallback(() =>
                {
                    StartCoroutine(ShowTiles(tiles));
                })
                .Join(rt.DORotateQuaternion(targetRot, winHandAnimTime).OnComplete(() =>
                {
                    _isWinHandAutoRot = true;
                }));
        }

        IEnumerator ShowTiles(Tile[] tiles)
        {
            // Every tile is hidden first, then shown one per frame, so 14 tiles appear over 14
            // frames.
            tiles.ForEach(t =>
            {
                t.transform.localScale = Vector3.zero;
            });
            foreach (var tile in tiles)
            {
                tile.transform.localScale = Vector3.one;
                yield return null;
            }
        }

        void UpdateWinHandRTS()
        {
            if (_isWinHandAutoPos)
            {
                // With t = deltaTime * speed, each frame covers a fraction of the remaining
                // distance, about 8 percent at 60 fps with speed 5, so the hand eases in instead
                // of moving at a constant rate.
                _winHand.transform.position = Vector3.Lerp(_winHand.transform.position, winHandPos, Time.deltaTime * winHandSpeed);
            }
            if (_isWinHandAutoRot)
            {
                _winHand.transform.rotation = Quaternion.Slerp(_winHand.transform.rotation, winHandRot, Time.deltaTime * winHandAngularSpeed);
            }
        }

        [ClickMe]
        public void ResetWinHand()
        {
            // The light is restored only if ShowWinHandCo saved a rotation.
            if (_tileDirLightRotation != null && _tileDirLight != null)
            {
                _tileDirLight.transform.rotation = _tileDirLightRotation.Value;
            }
            _winHand.Clear();
            _isWinHandAutoPos = false;
            _isWinHandAutoRot = false;
        }

        void Update()
        {
            UpdateWinHandRTS();
        }
    }
}
