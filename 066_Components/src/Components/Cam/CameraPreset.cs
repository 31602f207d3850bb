/*
 * Identifies a camera preset by its type plus a sub-camera index. Two presets are equal exactly
 * when both fields match, through Equals and the == and != operators. This lets presets serve as
 * lookup keys against the configured camera list. ToString prints them as type-subType, for
 * example RoomGameReady-0.
 */
using System;
using Common;
using UnityEngine.Serialization;

namespace Components.Cam
{
    /// <summary>
    /// 镜头展示方式，每种方式需要不同的镜头去展示
    /// </summary>
    [Serializable]
    public struct CameraPreset : IEquatable<CameraPreset>
    {
        /// <summary>
        /// 具体的镜头展示方式
        /// 
        /// 添加的新方式在这里登记
        /// </summary>
        public CameraPresetType type;

        /// <summary>
        /// 具体的子镜头索引，可以为0
        /// </summary>
        [FormerlySerializedAs("index")] public int subType;

        /// <summary>
        /// subType defaults to 0, which is the index every fixed preset in CameraPresetHelper uses.
        /// </summary>
        public CameraPreset(CameraPresetType type, int subType = 0)
        {
            this.type = type;
            this.subType = subType;
        }

        public override bool Equals(object obj)
        {
            return obj is CameraPreset other && Equals(other);
        }

        /// <summary>
        /// Field-wise comparison; CameraPresets.TryGetValue and CameraWithId equality both depend
        /// on it.
        /// </summary>
        public bool Equals(CameraPreset other)
        {
            return type == other.type && subType == other.subType;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return $"{type}-{subType}";
        }

        /// <summary>
        /// Forwards to Equals, so == compares by value, not identity.
        /// </summary>
        public static bool operator ==(CameraPreset preset1, CameraPreset preset2)
        {
            return preset1.Equals(preset2);
        }
        
        public static bool operator !=(CameraPreset preset1, CameraPreset preset2)
        {
            return !(preset1 == preset2);
        }
    }
}
