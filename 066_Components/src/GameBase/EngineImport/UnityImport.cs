/*
 * Static Unity helpers for IMGUI rect and font scaling, GUIStyle copying, hierarchy search and
 * activation, and file URLs. It also covers texture creation and cropping, lightmap replacement,
 * log output, UI layout and event wiring, screen-space bounds and forced exit. The methods share
 * no state except the string builder that printStringList reuses.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Linq;
using Components;

namespace GameBase.EngineImport
{
    public class UnityImport
    {
        /// <summary>
        /// Created lazily and cleared on each use by printStringList, so one buffer serves all
        /// calls.
        /// </summary>
        private static System.Text.StringBuilder gStringBuilder;
        /// <summary>
        /// Reverses mapRect: sizes divide by scales.y, the center x divides by scales.x, and y
        /// divides by scales.y. With scales (2, 1.5), the rect (45, 30, 150, 75) maps back to (10,
        /// 20, 100, 50).
        /// </summary>
        public static Rect mapReverseRect(Rect curRc, Vector2 scales)
        {
            var revX = 1.0f / scales.x;
            var revY = 1.0f / scales.y;
            var worldRc = curRc;
            worldRc.width = curRc.width * revY;
            worldRc.height = curRc.height * revY;
            worldRc.x = (curRc.center.x) * revX - worldRc.width * 0.5f;
            worldRc.y = curRc.y * revY;
            return worldRc;
        }

        /// <summary>
        /// Size scales only by scales.y, which keeps the aspect ratio, while the center x scales by
        /// scales.x so the rect stays centred horizontally. For example, (10, 20, 100, 50) with
        /// scales (2, 1.5) gives width 150, height 75, center x 60*2=120, x 120-75=45 and y 30.
        /// </summary>
        public static Rect mapRect(Rect rootRect, Vector2 scales)
        {
            var worldRc = rootRect;
            worldRc.width = rootRect.width * scales.y;
            worldRc.height = rootRect.height * scales.y;
            worldRc.x = rootRect.center.x * scales.x - worldRc.width * 0.5f;
            worldRc.y = rootRect.y * scales.y;
            return worldRc;
        }

        /// <summary>
        /// Places a child rect given relative to the root. Everything scales by scales.y, then the
        /// center x is offset by curRootX and y by curRootY.
        /// </summary>
        public static Rect getWorldRect(Vector2 scales, Rect srcRelativeRect, float curRootX, float curRootY)
        {
            Rect worldRc = srcRelativeRect;
            worldRc.width *= scales.y;
            worldRc.height *= scales.y;
            worldRc.x = curRootX + srcRelativeRect.center.x * scales.y - worldRc.width * 0.5f;
            worldRc.y = srcRelativeRect.y * scales.y + curRootY;
            return worldRc;
        }

        /// <summary>
        /// Maps the root with mapRect first, then uses its scaled top-left as the offset for the
        /// child.
        /// </summary>
        public static Rect getWorldRect(Vector2 scales, Rect rootRect, Rect srcRelativeRect)
        {
            var rootRc = mapRect(rootRect, scales);
            return getWorldRect(scales, srcRelativeRect, rootRc.x, rootRc.y);
        }

        /// <summary>
        /// Scales by the vertical factor, rounds, and applies a floor of 4: size 10 at 0.3 gives 3,
        /// which is raised to 4.
        /// </summary>
        public static int getSuitableFontSize(int srcSize, Vector2 screenScales)
        {
            return Mathf.Max(Mathf.RoundToInt(srcSize * screenScales.y), 4);
        }

        public static void setSuitableFontSize(GUIStyle style, int srcSize, Vector2 screenScales)
        {
            style.fontSize =  getSuitableFontSize(srcSize, screenScales);
        }

        /// <summary>
        /// Each value's size is recomputed from its key, the unmodified original, so resizing
        /// repeatedly does not compound.
        /// </summary>
        public static void resizeGUIStyleMap(Vector2 scale, Dictionary<GUIStyle, GUIStyle> styleMap)
        {
            foreach (KeyValuePair<GUIStyle, GUIStyle>kv in styleMap)
            {
                setSuitableFontSize(kv.Value, kv.Key.fontSize, scale);
            }
        }

        /// <summary>
        /// Reads only the public instance fields of the given type on obj. Each non-null GUIStyle
        /// becomes a key mapped to a fresh copy, and the same style object in several fields gives
        /// one entry.
        /// </summary>
        public static void fillGUISytleMap(Type type, object obj, Dictionary<GUIStyle, GUIStyle>styleMap)
        {
            var fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
            if (fields != null)
            {
                foreach (FieldInfo subField in fields)
                {
                    object value = subField.GetValue(obj);
                    if ((value != null) && (value is GUIStyle))
                    {
                        GUIStyle sty = (GUIStyle)value;
                        styleMap[sty] = new GUIStyle(sty);
                    }
                }
            }
        }

        /// <summary>
        /// Searches depth-first: each child is tested, then its subtree, before the next sibling,
        /// and the first match wins. The parent itself is not tested. The loop condition stops the
        /// scan once a recursive call fills returnTrans, which stays null if nothing matches.
        /// </summary>
        public static void findChildByName(string name, Transform parent, bool isIgnoreCase, out Transform returnTrans)
        {
            returnTrans = null;
            for (int i = 0; i < parent.childCount && returnTrans == null; ++i)
            {
                Transform subTrans = parent.GetChild(i);
                if (string.Compare(subTrans.name, name, isIgnoreCase) == 0)
                {
                    returnTrans = subTrans;
                    return;
                }
                findChildByName(name, subTrans, isIgnoreCase, out returnTrans);
            }
        }

        /// <summary>
        /// Returns dest's angles expressed next to src, so interpolation takes the short way: src.y
        /// 350 and dest.y 10 give a delta of 20 and a result y of 370.
        /// </summary>
        public static Vector3 getShortestDeltaDestAngles(Vector3 src, Vector3 dest)
        {
            Vector3 angleDelta = Vector3.zero;
            angleDelta.x = Mathf.DeltaAngle(src.x, dest.x);
            angleDelta.y = Mathf.DeltaAngle(src.y, dest.y);
            angleDelta.z = Mathf.DeltaAngle(src.z, dest.z);
            return src + angleDelta;
        }

        public static string getLocalFileUrl(string fileName)
        {
            fileName = "file:///" + fileName;
            return fileName; 
        }

        public static string getValidFileName(string fileName)
        {
            return Path.Combine(Application.persistentDataPath, fileName);
        }

        public static string getStreamingAssetsUrl(string assetBundleFileName)
        {
            string url = Path.Combine(Application.streamingAssetsPath, assetBundleFileName);
            if (!url.Contains("://")) {
                url = "file:///" + url;
            }
            return url;
        }
        
        public static Vector3 randRangeVector3(Vector3 min, Vector3 max)
        {
            Vector3 v = Vector3.zero;
            v.x = UnityEngine.Random.Range(min.x, max.x);
            v.y = UnityEngine.Random.Range(min.y, max.y);
            v.z = UnityEngine.Random.Range(min.z, max.z);
            return v;
        }

        /// <summary>
        /// Children are switched before their parent. A null object does nothing.
        /// </summary>
        public static void SetActiveRecursively(GameObject obj, bool isActive)
        {
            if (obj != null) {
                for (int i = 0; i < obj.transform.childCount; ++i)
                {
                    SetActiveRecursively(obj.transform.GetChild(i).gameObject, isActive);
                }
                obj.SetActive(isActive);
            }
        }

        public static Texture2D createTexture(int width, int height, Color clr)
        {
            Texture2D newTex = new Texture2D(width, height);
            Color[] colorList = new Color[width * height];
            for(int i = 0; i < colorList.Length; ++i)
            {
                colorList[i] = clr;
            }
            newTex.SetPixels(colorList);
            newTex.Apply();
            return newTex;
        }

        //Scale [0.0 ~ 1.0]
        public static Texture2D cutTexture(Texture2D srcTex, Vector2 scale)
        {
            // Scales are clamped to 0..1, and the crop is taken from pixel (0, 0), the bottom-left
            // in Unity texture coordinates. A 256x128 texture with scale (0.5, 2) yields 128x128,
            // and a size that floors to 0 returns null.
            scale.x = Mathf.Clamp01(scale.x);
            scale.y = Mathf.Clamp01(scale.y);
            int width = Mathf.FloorToInt(srcTex.width * scale.x);
            int height = Mathf.FloorToInt(srcTex.height * scale.y);
            if (width > 0 && height > 0)
            {
                Texture2D newTex = new Texture2D(width, height);
                Color[] colorList = srcTex.GetPixels(0, 0, width, height);
                newTex.SetPixels(colorList);
                newTex.Apply();
                return newTex;
            }
            return null;
        }		

		/// <summary>
		/// Destroy is deferred to the end of the current frame, but the ref parameter nulls the
		/// caller's variable at once.
		/// </summary>
		public static void freeAndNil(ref GameObject obj)
        {
            if (obj != null) {
               UnityEngine.Object.Destroy(obj);
               obj = null;
            }
        }		

		/// <summary>
		/// A non-empty array installs one color-only lightmap per texture in non-directional mode.
		/// A null or empty array clears all lightmaps.
		/// </summary>
		public  static void resetFarLightmaps(Texture2D[] maps)
        {
            if (maps != null && maps.Length > 0)
            {
                LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;
                LightmapData[] tempLightmaps = new LightmapData[maps.Length];
                for (int i = 0; i < maps.Length; i++)
                {
                    LightmapData tempLightmapData = new LightmapData();
                    tempLightmapData.lightmapColor = maps[i];
                    tempLightmapData.lightmapDir = null;
                    tempLightmaps[i] = tempLightmapData;
                }
                LightmapSettings.lightmaps = tempLightmaps;
            }
            else
            {
                LightmapSettings.lightmaps = null;
            }
        }

        private static void Swap(ref float x, ref float y)
        {
            float tmp = x;
            x = y;
            y = tmp;
        }
        //return is printed
        public static bool printStringList(string title, List<string> strList, long receivedTimeTicks)
        {
            // Writes only when ltAssert logging is enabled and the list has entries. The output is
            // the title followed by each entry and a tab, and the return value says whether a line
            // was written.
            if (TextLog.canWriteLog(TLogType.ltAssert) && strList != null && strList.Count > 0) {
                if (gStringBuilder == null) {
                    gStringBuilder = new System.Text.StringBuilder();
                }
                gStringBuilder.Remove(0, gStringBuilder.Length);
                gStringBuilder.Append(title);
                for (int id = 0; id < strList.Count ; ++id) {
                    gStringBuilder.Append(strList[id]);
                    gStringBuilder.Append("\t");
                }
                TextLog.writeLine(TLogType.ltAssert, gStringBuilder.ToString());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resizes the height to the text's preferred height, then shifts y by half of the
        /// overflow: a preferred height of 300 in a 200-high parent gives y -50.
        /// </summary>
        public static void SetTextTopAlign(Text text, RectTransform parent)
        {         
            //强制设置大小
            Vector2 size = text.rectTransform.sizeDelta;
            size.y = text.preferredHeight;
            text.rectTransform.sizeDelta = size;
        
            //设置最向左、上对齐的位置
            Vector2 position = text.rectTransform.anchoredPosition;        
            position.y = -(text.preferredHeight - parent.rect.height) / 2;        
            text.rectTransform.anchoredPosition = position;      
        }

        /// <summary>
        /// 增加UI的点击请求
        /// </summary>
        /// <param name="uiObject"></param>
        /// <param name="triggerType"></param>
        /// <param name="action"></param>
        public static void AddUIEventTrigger(GameObject uiObject, EventTriggerType triggerType, UnityEngine.Events.UnityAction<BaseEventData> action)
        {
            // Reuses an existing EventTrigger. Each call appends a new entry, so repeated calls
            // for one event add further listeners rather than replacing them.
            var eventTrigger = uiObject.GetComponent<EventTrigger>();
            if (eventTrigger == null)
                eventTrigger = uiObject.AddComponent<EventTrigger>();

            if (eventTrigger.triggers == null)
                eventTrigger.triggers = new List<EventTrigger.Entry>();

            var entry = new EventTrigger.Entry();
            entry.callback.AddListener(action);
            entry.eventID = triggerType;

            eventTrigger.triggers.Add(entry);
        }

        /// <summary>
        /// 返回对象世界坐标RectTransform的最小包围盒xy=min xy=wh
        /// </summary>
        /// <param name="rectTransform"></param>
        /// <param name="cam"></param>
        /// <returns></returns>
        public static Rect GetScreenRect(RectTransform rectTransform, Camera cam = null)
        {
            // Projects the four world corners to screen points and returns their axis-aligned
            // bounding box, so a rotated element gives a larger rect. Pass a null cam for a
            // screen-space overlay canvas.
            var worldCornors = new Vector3[4];
            rectTransform.GetWorldCorners(worldCornors);
            var minX = float.PositiveInfinity;
            var maxX = float.NegativeInfinity;
            var minY = float.PositiveInfinity;
            var maxY = float.NegativeInfinity;
            for(int i=0;i< worldCornors.Length;++i)
            {
                var p = RectTransformUtility.WorldToScreenPoint(cam, worldCornors[i]);
                if (p.x < minX)
                    minX = p.x;
                if (p.x > maxX)
                    maxX = p.x;
                if (p.y < minY)
                    minY = p.y;
                if (p.y > maxY)
                    maxY = p.y;
            }

            return new Rect(minX, minY, maxX - minX, maxY - minY);
        }
        
        /// <summary>
        /// Shows a waiting notice before quitting. On an Android device outside the editor, the
        /// process is also killed after Application.Quit.
        /// </summary>
        public static void ForceQuit()
        {
            Waiting.CreateInstance("正在退出...");
            Application.Quit();
            //android 应用退出延迟问题
            if (FeatureConfig.IsAndroid && !FeatureConfig.IsInEditor)
            {
                Components.SystemWrapper.AndroidAPI.KillSelfProcess();
            }
        }
    }
}
