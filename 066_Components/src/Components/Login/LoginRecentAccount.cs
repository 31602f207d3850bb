/*
 * Shows one recent account as a row: Init stores the account and two callbacks and displays its
 * user name, and the row's OnLogin and OnDelete handlers report an event through GA.Report before
 * forwarding to those callbacks.
 */
using GameBase;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Components.Login
{
	public class LoginRecentAccount : MonoBehaviour
	{
        public delegate void RecentLoginEvent(string username, string pwd);

        [SerializeField]
		private Text txtUsername;

        private RecentLoginEvent _onLogin;
        private UnityAction<TLoginInfo> _onDelete;
        
        private TLoginInfo _loginInfo;

        public void Init(TLoginInfo loginInfo, RecentLoginEvent onLogin, UnityAction<TLoginInfo> onDelete)
        {
	        _loginInfo = loginInfo;
            _onLogin = onLogin;
            _onDelete = onDelete;

            txtUsername.text = _loginInfo.userName;
        }

        public void OnLogin()
        {
	        GA.Report(GADesigns.LoginWithRecentAccount);
            // Forwards the stored password hash, not a plain password; a missing callback is
            // skipped.
            _onLogin?.Invoke(_loginInfo.userName, _loginInfo.PasswordMD5);
        }
        public void OnDelete()
        {
	        GA.Report(GADesigns.LoginDeleteRecentAccount);
            _onDelete?.Invoke(_loginInfo);
        }
    }
}
