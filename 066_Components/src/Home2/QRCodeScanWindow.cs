/*
 * Runs a QR code scanner window over the device camera, with a fallback that decodes a PNG or JPEG
 * picked from storage. Start asks for camera permission as the platform requires, then starts a
 * looping DOTween sequence keyed by this component that calls CheckCameraPermission until the
 * scanner reports Running. CheckCameraPermission builds the scanner once access is granted, and
 * the scanner's OnReady handler schedules the first scan through m_RestartTime, which Update polls
 * each frame. A decoded value goes to onScan, and every exit ends in Close, which tears down the
 * camera before destroying the window.
 */
using UnityEngine;
using MoreMountains.NiceVibrations;
using BarcodeScanner;
using BarcodeScanner.Parser;
using BarcodeScanner.Scanner;
using Components;
using UnityEngine.UI;
using Keiwando.NFSO;
using DG.Tweening;
using ViewComponents.Async;

namespace Home2
{
    public class QRCodeScanWindow : MonoBehaviour
    {
        [SerializeField] private string permissionTip = "本应用想要使用相机，以扫描二维码；如果您拒绝授予权限，将无法使用扫码功能；是否同意？";

        [SerializeField] private RawImage Image;
        [SerializeField] private RectTransform m_TipsParent;
        [SerializeField] private Transform m_TipsTrans;
        [SerializeField] private QRCodeScanAnimation m_Animation;
        [SerializeField] private RectTransform m_AnimationRange;

        /// <summary>
        /// Seconds between permission checks in the looping sequence; the PC value replaces this
        /// one when FeatureConfig.IsPC is set.
        /// </summary>
        [SerializeField] private float m_DelayShowTipsTime = 3f;
        [SerializeField] private float m_DelayShowTipsTimePC = 5f;

        [SerializeField] private Components.UI.FlagView vWaiting;
        [SerializeField] private Components.UI.FlagView vIOSTips;
        [SerializeField] private Components.UI.FlagView vAndroidTips;
        [SerializeField] private Components.UI.FlagView vOthersTips;
        [SerializeField] private Components.UI.FlagView vSettingBtn;
        [SerializeField] private Components.UI.FlagView vOpenFileBtn;
        [SerializeField] private AudioClip audioScan;

        /// <summary>
        /// Null until SetUpScanner runs, and null again after StopCamera, so most uses go through
        /// ?. or an explicit null check.
        /// </summary>
        private BarcodeScanner.IScanner BarcodeScanner;
        /// <summary>
        /// Realtime at or after which Update starts a scan; zero means no scan is scheduled.
        /// </summary>
        private float m_RestartTime;
        
        private SupportedFileType[] supportedFileTypes = new SupportedFileType[] { SupportedFileType.PNG, SupportedFileType.JPEG };

        /// <summary>
        /// Receives the non-empty decoded text from either the camera or a picked image file.
        /// </summary>
        public System.Action<string> onScan;

        private async void Start()
        {
            vSettingBtn.SetSingleListener(() =>
            {
                GameBase.SysUtils.openSetting();
                App.uniReport.ReportStatisticsEvent("QRCodeScanWindow", "ClickSetting");
            });
            
            vOpenFileBtn.SetSingleListener(() =>
            {
                App.uniReport.ReportStatisticsEvent("QRCodeScanWindow", "ClickOpenFile");
                ParserImageFile();
            });
            try
            {
                // Kills any sequence left with this component as its id before a new check loop
                // can start.
                DG.Tweening.DOTween.Kill(this);
                vWaiting.Show(true, -1f);
                ShowTips(false);
                // On Android the reason box comes before the system prompt. Every outcome of that
                // prompt starts the check loop, and declining the reason box shows the tips and
                // starts the loop as well. The branch returns early, so the loop below is not also
                // started.
                if (FeatureConfig.IsAndroid)
                {
                    if (!UnityEngine.Android.Permission.HasUserAuthorizedPermission(UnityEngine.Android.Permission.Camera))  //Android 应用首次联网请求相机权限
                    {
                        ConfirmationBox.ShowMessage(permissionTip, (ok, o) =>
                        {
                            if (ok)
                            {
                                UnityEngine.Android.PermissionCallbacks permissionCallbacks = new UnityEngine.Android.PermissionCallbacks();
                                permissionCallbacks.PermissionDenied += CheckPermission;
                                permissionCallbacks.PermissionDeniedAndDontAskAgain += CheckPermission;
                                permissionCallbacks.PermissionGranted += CheckPermission;

                                UnityEngine.Android.Permission.RequestUserPermission(UnityEngine.Android.Permission.Camera, permissionCallbacks);
                            }
                            else
                            {
                                vWaiting.Show(false, -1f);
                                ShowTips(true);
                                CyclicallyCheckPermission();
                            }
                        }, ConfirmationBoxButtons.YesNo, "好的", "拒绝", null, true, ButtonLayoutType.OKButtonOnRight); //区别IOS，必须先弹框提示理由
                        return;
                    }
                }
                else if (FeatureConfig.IsApple)
                {
                    if (!Application.HasUserAuthorization(UserAuthorization.WebCam)) //IOS 应用未获取相机权限
                    {
                        // The system prompt is awaited before the loop starts, so the first check
                        // sees the user's answer.
                        await Application.RequestUserAuthorization(UserAuthorization.WebCam);
                    }
                }

                CyclicallyCheckPermission();
            }
            catch (System.Exception e)
            {
                // Any failure logs the exception and leaves both the tips and the waiting
                // indicator shown.
                PrettyLog.Error($"QRCodeScanWindow:{e.ToString()}");
                ShowTips(true);
                vWaiting.Show(true, -1);
            }
        }

        /// <summary>
        /// Runs CheckCameraPermission at once, then waits the interval, and repeats without end
        /// until something kills the sequences with this id.
        /// </summary>
        void CyclicallyCheckPermission()
        {
            var seq = DOTween.Sequence();
            seq.SetId(this);
            seq.AppendCallback(CheckCameraPermission);
            seq.AppendInterval(FeatureConfig.IsPC ? m_DelayShowTipsTimePC : m_DelayShowTipsTime);
            seq.SetLoops(-1);
        }

        private void SetUpScanner()
        {
            try
            {
                // Requests a webcam stream at the screen's pixel size.
                var scannerOptions = new ScannerSettings()
                {
                    WebcamRequestedWidth = Screen.width,
                    WebcamRequestedHeight = Screen.height,
                };
                BarcodeScanner = new BarcodeScanner.Scanner.Scanner( scannerOptions );

                BarcodeScanner.Camera.Play();
                // Once frames arrive, the raw image takes the camera's rotation, scale and
                // texture. m_RestartTime is set to now, so the next Update starts scanning.
                BarcodeScanner.OnReady += (sender, arg) =>
                {
                    Debug.Log($"#QRCodeScanWindow# OnReady");
                    Image.transform.localEulerAngles = BarcodeScanner.Camera.GetEulerAngles();
                    Image.transform.localScale = BarcodeScanner.Camera.GetScale();

                    Image.texture = BarcodeScanner.Camera.Texture;
                    m_RestartTime = Time.realtimeSinceStartup;
                    Image.gameObject.SetActive(true);

                    ShowTips(false);
                    vWaiting.Show(false, -1f);

                    // The tips get the inverse magnitude of the camera scale on each axis, so they
                    // keep their size: a scale of (-2, 1, 1) gives (0.5, 1, 1). Signs are not
                    // inverted.
                    var scale = BarcodeScanner.Camera.GetScale();
                    var tempx = 1.0f / Mathf.Abs(scale.x);
                    var tempy = 1.0f / Mathf.Abs(scale.y);
                    var tempz = 1.0f / Mathf.Abs(scale.z);
                    m_TipsTrans.localScale = new Vector3(tempx, tempy, tempz);
                    m_TipsParent.sizeDelta = m_AnimationRange.sizeDelta;

                    m_TipsParent.gameObject.SetActive(true);
                    m_Animation.Play(m_AnimationRange.sizeDelta.x, m_AnimationRange.sizeDelta.y);
                };
                BarcodeScanner.StatusChanged += (sender, args) =>
                {
                    Debug.Log($"#QRCodeScanWindow# StatusChanged: status: {BarcodeScanner.Status}");

                    // Tips and waiting are shown while the scanner is not running and the camera
                    // is not ready. Reaching Running kills the check loop without completing it.
                    ShowTips(BarcodeScanner.Status != ScannerStatus.Running && !BarcodeScanner.Camera.IsReady());
                    vWaiting.Show(BarcodeScanner.Status != ScannerStatus.Running && !BarcodeScanner.Camera.IsReady());

                    if (this.BarcodeScanner.Status == ScannerStatus.Running)
                    {
                        DOTween.Kill(this, false);
                    }
                };
            }
            catch (System.UnauthorizedAccessException)
            {
                //Android： 应用未授权相机请求，拉起授权。IOS：半授权窗帘状态，无法吊起窗帘
                
            }
            catch (System.Exception e)
            {
                DebugWrapper.LogExceptionWithExtraMessage(e, $"创建扫码器发生异常：{e}");
            }
        }

        /// <summary>
        /// Shows or hides only the tips view for the current platform, and reports a statistics
        /// event each time tips are shown.
        /// </summary>
        private void ShowTips(bool isShow)
        {
            if (FeatureConfig.IsIOS)
            {
                vIOSTips.Show(isShow, -1f);
            }
            else if (FeatureConfig.IsAndroid)
            {
                vAndroidTips.Show(isShow, -1f);
            }
            else
            {
                vOthersTips.Show(isShow, -1f);
            }
            
            if(isShow)
                App.uniReport.ReportStatisticsEvent("QRCodeScanWindow", "ShowTips");
        }

        /// <summary>
        /// Every outcome of the Android request, granted or denied, restarts the check loop.
        /// </summary>
        void CheckPermission(string arg1)
        { 
            CyclicallyCheckPermission();
        }
        
        /// <summary>
        /// 检查相机权限。
        /// </summary>
        void CheckCameraPermission()
        {
            Debug.Log($"#QRCodeScanWindow# CheckCameraPermission: status: {BarcodeScanner?.Status}");
            // With no scanner, or a camera that is not ready, the old scanner is destroyed and a
            // new one is built, but only once platform permission is granted. Otherwise tips and
            // waiting are shown and the loop retries on its next pass.
            if (BarcodeScanner == null || !BarcodeScanner.Camera.IsReady())
            {
                BarcodeScanner?.Destroy();
                
                if (FeatureConfig.IsAndroid)
                {
                    if (!UnityEngine.Android.Permission.HasUserAuthorizedPermission(UnityEngine.Android.Permission.Camera))  //Android 应用首次联网请求相机权限
                    {
                        ShowTips(true);
                        vWaiting.Show(true, -1f);
                        return;
                    }
                }
                else if (FeatureConfig.IsApple)
                {
                    if (!Application.HasUserAuthorization(UserAuthorization.WebCam))  //IOS 应用未获取相机权限
                    {
                        ShowTips(true);
                        vWaiting.Show(true, -1f);
                        return ;
                    }
                }
                // A newly built scanner is normally not yet Running, so the check below shows
                // waiting until a later pass. this != null uses Unity's overloaded comparison,
                // which is false once the component is destroyed.
                SetUpScanner();
            }
            //扫码器不存在，或者已存在但未处于运行状态
            if (this != null && this.BarcodeScanner?.Status != ScannerStatus.Running)
            {
                ShowTips(true);
                vWaiting.Show(true, -1f);
                return;
            }
            ShowTips(false);
            vWaiting.Show(false, -1f);
            // Running ends the check loop and is reported as a statistics event.
            if (this.BarcodeScanner?.Status == ScannerStatus.Running)
            {
                DOTween.Kill(this, false);
                App.uniReport.ReportStatisticsEvent("QRCodeScanWindow", "ScannerStatusRunning");
            }
        }

        /// <summary>
        /// Starts one scan. On a result the callback stops the scanner, vibrates, plays the scan
        /// sound and calls Close before passing a non-empty value to onScan. onScan still runs,
        /// because Close destroys the object only after StopCamera's 0.1 s wait.
        /// </summary>
        private void StartScanner()
        {
            this.BarcodeScanner?.Scan((barCodeType, barCodeValue) =>
            {
                BarcodeScanner.Stop();
                m_RestartTime += Time.realtimeSinceStartup + 1f;
                MMVibrationManager.Vibrate();
                Components.App.audioPlayer.PlayOneShot(audioScan);
                Close();
                if (!string.IsNullOrEmpty(barCodeValue))
                {
                    if (onScan != null)
                    {
                        onScan(barCodeValue);
                    }

                }
            });
        }

        /// <summary>
        /// Ticks the scanner each frame and starts a scan once the scheduled time has passed.
        /// Resetting m_RestartTime to zero limits each schedule to a single start.
        /// </summary>
        void Update()
        {
            if (BarcodeScanner != null)
            {
                BarcodeScanner.Update();
            }

            // Zero, checked with Mathf.Approximately, means nothing is scheduled. OnReady sets the
            // time to now, so the next frame, whose realtime is later, starts the scan.
            if (!Mathf.Approximately(m_RestartTime, 0) && m_RestartTime < Time.realtimeSinceStartup)
            {
                StartScanner();
                m_RestartTime = 0;
            }
        }
        
        public void OnClickReturn()
        {
            Close();
        }

        /// <summary>
        /// Stops pending Invoke calls and tears down the camera before the window is destroyed.
        /// </summary>
        void Close()
        {
            CancelInvoke();
            StartCoroutine(StopCamera(()=>{
                Destroy(this.gameObject);
            }));
        }

        /// <summary>
        /// Destroys and nulls the scanner so Update stops ticking it, waits 0.1 s of scaled time,
        /// then runs the callback.
        /// </summary>
        public System.Collections.IEnumerator StopCamera(System.Action callback)
        {
            Image = null;
            if (BarcodeScanner != null)
            {
                BarcodeScanner.Destroy();
                BarcodeScanner = null;
            }
            yield return new WaitForSeconds(0.1f);
            callback();
        }
        /// <summary>
        /// Pauses camera scanning while the native picker is open. Cancelling resumes scanning when
        /// the camera is ready, and a chosen PNG or JPEG is decoded by ParserTexture2D.
        /// </summary>
        void ParserImageFile()
        {
            this.BarcodeScanner?.Stop();
            NativeFileSO.shared.OpenFile(supportedFileTypes, (fileWasOpened, file) => {
                if (!fileWasOpened)
                {
                    // User cancelled out of the select file dialog.
                    if (BarcodeScanner != null && BarcodeScanner.Camera.IsReady())
                    {
                        BarcodeScanner.Camera.Play();
                        StartScanner();
                    }
                    return;
                }
                Debug.Log("#QRCodeScanWindow# ParserImageFile: filename: " + file.Name);
                // LoadImage resizes the texture to the file's image dimensions, so the initial 2
                // by 2 size does not limit the image.
                var tex = new Texture2D(2, 2);
                tex.LoadImage(file.Data);
                ParserTexture2D(tex);
            });
        }

        void ParserTexture2D(Texture2D tx)
        {
            // Uses the scanner's parser when a scanner exists, otherwise a new ZXingParser, so
            // image files still decode when the camera never started.
            var IParser = this.BarcodeScanner?.Parser ?? new ZXingParser();
            
            var result = IParser.Decode(tx.GetPixels32(), tx.width, tx.height);
            Debug.Log($"#QRCodeScanWindow# ParserImageFile: result: " + result?.Value);
            
            // A hit goes to onScan and closes the window. A miss shows a message and resumes
            // camera scanning if the camera is ready.
            if (!string.IsNullOrEmpty(result?.Value))
            {
                if (onScan != null)
                {
                    onScan(result?.Value);
                }
            
                Close();
                return;
            }
            MessageBox.ShowMessage("未找到可识别的验证码！");
            if (BarcodeScanner != null && BarcodeScanner.Camera.IsReady())
            {
                BarcodeScanner.Camera.Play();
                StartScanner();
            }
        }

        private void OnDestroy()
        {
            // Kills the check loop so its callback never runs on a destroyed window.
            DOTween.Kill(this);
            CancelInvoke();
        }
    }

}
