/*
 * Contract for switching something active or inactive, plus a serializable enum of camera rotation
 * contexts.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Nornerio.GameFrame.Extention;

namespace Home3D
{
    public interface IActiveDelegate
    {
        void SetActive(bool active);
    }

    //问题：binding 序列号丢失。
    [Serializable]
    public enum ThemeCamRotateContext
    {
        /// <summary>
        /// The values are implicit (Home = 0 to Pip = 3), so inserting a member shifts the numbers
        /// of every member after it.
        /// </summary>
        Home,
        Room,
        Friend,
        Pip,
    }
}
