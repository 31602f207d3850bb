// Stand-in for the Unity barcode scanner plug-in (BarcodeScanner, .Scanner, .Parser): scanner and webcam objects with their states and events; this host has no camera, so the webcam never gets ready.
using System;
using UnityEngine;

namespace BarcodeScanner
{
    public enum ScannerStatus { Initialize, Paused, Running }

    public class ScannerSettings
    {
        public int WebcamRequestedWidth { get; set; } = 512;
        public int WebcamRequestedHeight { get; set; } = 512;
    }

    public interface IParser { ParserResult Decode(Color32[] colors, int width, int height); }

    public class ParserResult
    {
        public string Type { get; set; }
        public string Value { get; set; }
    }

    public interface IWebcam
    {
        Texture Texture { get; }
        int Width { get; }
        int Height { get; }
        void SetSize();
        bool IsReady();
        bool IsPlaying();
        void Play();
        void Stop();
        void Destroy();
        Color32[] GetPixels(Color32[] data);
        float GetRotation();
        bool IsVerticalyMirrored();
        Vector3 GetEulerAngles();
        Vector3 GetScale();
        int GetChecksum();
    }

    public interface IScanner
    {
        event EventHandler OnReady;
        event EventHandler StatusChanged;
        IWebcam Camera { get; }
        IParser Parser { get; }
        ScannerStatus Status { get; }
        ScannerSettings Settings { get; }
        void Scan(Action<string, string> callback);
        void Stop();
        void Update();
        void Destroy();
    }
}

namespace BarcodeScanner.Parser
{
    // No decoder runs: no frame ever reaches it.
    public class ZXingParser : IParser
    {
        public ParserResult Decode(Color32[] colors, int width, int height) => null;
    }
}

namespace BarcodeScanner.Webcam
{
    public class UnityWebcam : IWebcam
    {
        readonly ScannerSettings settings;
        bool playing;
        public UnityWebcam(ScannerSettings settings) { this.settings = settings; }
        /// <summary>
        /// Texture is always null in this stub, where the plug-in's UnityWebcam exposes its
        /// WebCamTexture.
        /// </summary>
        public Texture Texture => null;
        public int Width => settings.WebcamRequestedWidth;
        public int Height => settings.WebcamRequestedHeight;
        public void SetSize() { }
        public bool IsReady() => false;
        public bool IsPlaying() => playing;
        public void Play() => playing = true;
        public void Stop() => playing = false;
        public void Destroy() => playing = false;
        /// <summary>
        /// The array passed in comes back unchanged here, instead of being filled from the camera
        /// frame.
        /// </summary>
        public Color32[] GetPixels(Color32[] data) => data;
        public float GetRotation() => 0;
        public bool IsVerticalyMirrored() => false;
        public Vector3 GetEulerAngles() => Vector3.zero;
        public Vector3 GetScale() => Vector3.one;
        public int GetChecksum() => 0;
    }
}

namespace BarcodeScanner.Scanner
{
    public class Scanner : IScanner
    {
        public event EventHandler OnReady;
        public event EventHandler StatusChanged;
        public IWebcam Camera { get; }
        public IParser Parser { get; }
        public ScannerSettings Settings { get; }
        ScannerStatus status = ScannerStatus.Initialize;
        Action<string, string> callback;
        bool readyRaised;

        public ScannerStatus Status
        {
            get => status;
            private set { if (status == value) return; status = value; StatusChanged?.Invoke(this, EventArgs.Empty); }
        }

        public Scanner() : this(null, null, null) { }
        public Scanner(ScannerSettings settings) : this(settings, null, null) { }
        public Scanner(IParser parser, IWebcam webcam) : this(null, parser, webcam) { }
        public Scanner(ScannerSettings settings, IParser parser, IWebcam webcam)
        {
            Settings = settings ?? new ScannerSettings();
            Parser = parser ?? new Parser.ZXingParser();
            Camera = webcam ?? new Webcam.UnityWebcam(Settings);
        }

        public void Scan(Action<string, string> callback)
        {
            this.callback = callback;
            if (Camera.IsReady()) Status = ScannerStatus.Running;
        }

        public void Stop()
        {
            callback = null;
            if (status == ScannerStatus.Running) Status = ScannerStatus.Paused;
        }

        // Raises OnReady once the webcam is ready; with a decoded frame, reports it and pauses.
        public void Update()
        {
            if (!Camera.IsReady()) return;
            if (!readyRaised) { readyRaised = true; OnReady?.Invoke(this, EventArgs.Empty); if (callback != null) Status = ScannerStatus.Running; }
            if (status != ScannerStatus.Running || callback == null) return;
            var result = Parser.Decode(Camera.GetPixels(new Color32[Camera.Width * Camera.Height]), Camera.Width, Camera.Height);
            if (result == null) return;
            var cb = callback;
            Stop();
            cb(result.Type, result.Value);
        }

        public void Destroy()
        {
            callback = null;
            Camera.Destroy();
            Status = ScannerStatus.Paused;
        }
    }
}
