/*
 * A draggable paper exposes its GameObject, the one axis it moves on, and that axis's range as a
 * float array, which UpdatePosition takes back. AxisType numbers X, Y, Z as 0 to 2; in
 * RankAtmosphere only Default has no CommField text.
 */
using Nornerio.CoreData.Pattern;
using UnityEngine;

namespace Components.RankBoard
{
    public interface IPaperDragged
    {
        GameObject DraggedGO();
        AxisType ActiveAxis();
        float[] ActiveAxisRange();

        void UpdatePosition(float[] activeAxisRange);
    }

    public enum AxisType
    {
        X = 0,
        Y = 1,
        Z = 2
    }

    /// <summary>
    /// 排行榜背景样式
    /// </summary>
    public enum RankAtmosphere
    {
        Default, // 默认
        [CommField("red-blue-slow")] RedBlueSlow, // 红蓝双色呼吸暗调-喜庆
        [CommField("red-blue-fast")] RedBlueFast, // 红蓝双色呼吸亮调-活泼
        [CommField("flower-leaf-slow")] FlowerLeafSlow, // 桃叶双色悬浮暗调-迷人
        [CommField("flower-leaf-fast")] FlowerLeafFast // 桃叶双色悬浮亮调-激情
    }
}
