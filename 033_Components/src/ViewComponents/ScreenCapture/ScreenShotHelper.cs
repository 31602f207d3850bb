/*
 * Writes a captured texture to a JPG file and then destroys it; the using block destroys the
 * texture even if encoding or writing throws.
 */
using System.IO;
using UnityEngine;
using ViewComponents.Ext;

namespace ViewComponents.ScreenCapture
{
    public static class ScreenShotHelper
    {
        public static void SaveAsJpgFileThenDestroyResource(
            this DisposableResource<Texture2D> texRes,
            string filePath)
        {
            using (texRes)
            {
                File.WriteAllBytes(filePath, texRes.Resource.EncodeToJPG());
            }
        }
    }
}
