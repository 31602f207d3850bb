/*
 * Declares the post-registration action enum and two callback delegates; each delegate passes its
 * input along with a callback that receives a DoStatus and a string.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Components.Register
{
    public enum TRegAction
    {
        raNothing,         // 点击返回
        raAutoLogin,       // 弹出帐号创建成功，点击确定后，自动登陆
    }


    public delegate void CheckValidDelegate(string text, UnityAction<DoStatus,string> action);
    public delegate void TVerifyCodeDelegate(TCodeData data, UnityAction<DoStatus,string> action);
}
