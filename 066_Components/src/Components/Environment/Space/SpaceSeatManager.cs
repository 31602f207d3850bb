/*
 * Holds two Inspector references, one to a SpaceSeatConfig and one to a SeatUsageConfig, and
 * nothing else.
 */
using UnityEngine;

namespace Components.Environment.Space
{
    /// <summary>
    /// 【老】只适配 空间配置
    /// </summary>
    public class SpaceSeatManager : MonoBehaviour
    {
        [SerializeField] private SpaceSeatConfig _holesConfig;
        [SerializeField] private SeatUsageConfig _usageConfig;
    }
}
