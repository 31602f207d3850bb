/*
 * Picks the graphics quality level from device memory at startup and can apply quality and URP
 * render scale from config. On iOS it also lowers quality when the OS reports low memory. The
 * memory table is read in ascending order and the first row whose limit exceeds device RAM wins;
 * devices at or above the last limit keep their current level. The low-memory handler steps down
 * one level at a time, warns once when no lower level is left, and reports a bucketed memory
 * figure to analytics.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Profiling;
using UnityEngine.Rendering.Universal;
using Debug = UnityEngine.Debug;
namespace Components.MemoryTool
{
    public static class QualityHelper
    {
        struct MemoryQuality
        {
            public int Memory;
            public int Quality;
        }
        private const string tag = nameof(QualityHelper);
        static List<MemoryQuality> memoryQualityMap = new List<MemoryQuality>
        {
            new MemoryQuality {Memory = 1100, Quality = 1 },
            new MemoryQuality {Memory = 1500, Quality = 2 },
        };
        
        public static void DynamicSetQualityLevel()
        {
            // 设置低内存回调
            if (FeatureConfig.IsIOS)
            {
                Application.lowMemory += OnLowMemory;
            }
            // 按内存设置画质
            SetQualityByMemory();
        }

        public static void SetConfigedQualityLevel()
        {
            // A missing or unparsable value leaves the current quality and render scale unchanged.
            // Render scale is applied only when the active pipeline is a URP asset.
            var configValue = Configs.ReadGenericConfig("QualityLevel");
            if (configValue != null && int.TryParse(configValue, out var quality))
            {
                SetQualitySetting(quality);
            }
            var renderScale = Configs.ReadGenericConfig("RenderScale");
            if (renderScale != null && float.TryParse(renderScale, out var scale))
            {
                var urpSetting = UnityEngine.Rendering.GraphicsSettings.currentRenderPipeline as UniversalRenderPipelineAsset;
                if (urpSetting != null)
                {
                    Debug.Log($"#{tag}# set render scale: {scale}");
                    urpSetting.renderScale = scale;
                }
            }
        }

        static void SetQualityByMemory()
        {
            var memorySize = SystemWrapper.DeviceInfo.GetSystemMemoryMb();
            Debug.Log($"#{tag}# device memory: {memorySize}");
            foreach (var config in memoryQualityMap)
            {
                // Example: 1000 MB maps to quality 1, 1300 MB to quality 2, and 2000 MB matches no
                // row, so nothing changes.
                if (config.Memory > memorySize)
                {
                    SetQualitySetting(config.Quality);
                    return;
                }
            }
        }
        
        static bool _isWarned = false;
        static void OnLowMemory()
        {
            var curLevel = QualitySettings.GetQualityLevel();
            var nextLevel = Mathf.Max(0, curLevel - 1);
            var memorySize = SystemWrapper.DeviceInfo.GetSystemMemoryMb();
            Debug.LogError($"#{tag}# memory low! (using: {Profiler.GetTotalAllocatedMemoryLong()/1048576}, reserved: {Profiler.GetTotalReservedMemoryLong()/1048576}, reserved notused: {Profiler.GetTotalUnusedReservedMemoryLong()/1048576}), \ndowngrade quality from {curLevel} to {nextLevel}!");
            if (nextLevel != curLevel)
            {
                // Only devices under 1500 MB step down; larger devices keep their level but are
                // still logged and reported.
                if (memorySize < 1500)
                {
                    SetQualitySetting(nextLevel);
                }
            }
            else if (!_isWarned && App.database.DynamicConfig.GetIn<bool>("performance", "show-warning-when-low-memory"))
            {
                MessageBox.ShowMessage("您的设备内存过低，存在闪退风险！建议清理或更换设备。", null);
                // The flag is static, so the warning shows at most once per process.
                _isWarned = true;
            }

            // Example: 1400 / 256 = 5.47, which rounds to 5 and gives 1280.
            var deviceMemory = (int)Mathf.Round(memorySize / 256f) * 256;   // 以256寸为单位放在桶里，方便统计
            GA.Report(GADesigns.DeviceLowMemory, deviceMemory.ToString(), $"{curLevel}_{nextLevel}");
        }

        static void SetQualitySetting(int lv)
        {
            Debug.Log($"#{tag}# set quality level: {lv}");
            QualitySettings.SetQualityLevel(lv);
        }
    }
}
