// Stand-in for Keiwando's NativeFileSO plug-in: the native "open file" dialog, from how the code
// calls it. This host has no native dialog, so every request ends as if the user cancelled it.
using System;

namespace Keiwando.NFSO
{
    public class SupportedFileType
    {
        public static readonly SupportedFileType PNG = new SupportedFileType("PNG", "png", "image/png");
        public static readonly SupportedFileType JPEG = new SupportedFileType("JPEG", "jpg", "image/jpeg");

        public readonly string Name;
        public readonly string Extension;
        public readonly string MimeType;

        public SupportedFileType(string name, string extension, string mimeType)
        {
            Name = name;
            Extension = extension;
            MimeType = mimeType;
        }
    }

    public class OpenedFile
    {
        public string Name;
        public byte[] Data;
    }

    public class NativeFileSO
    {
        public static readonly NativeFileSO shared = new NativeFileSO();

        public void OpenFile(SupportedFileType[] fileTypes, Action<bool, OpenedFile> onCompletion)
        {
            onCompletion(false, null);
        }
    }
}
