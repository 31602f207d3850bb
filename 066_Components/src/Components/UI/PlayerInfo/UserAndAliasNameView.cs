/*
 * Displays a player's username and alias in one text field, chooses the layout by Mode, and
 * toggles an alias-effect object. The public Show stores the names and the resolved mode. The
 * private Show then applies the result of the static Show, which holds all the text rules. In
 * SwitchAliasFirst mode, each click on the optional vSwitchName button flips the text between
 * alias and username.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Components.UI.PlayerInfo
{
    public class UserAndAliasNameView :MonoBehaviour
    {
	    public enum Mode
	    {
		    Default = 0,
		    All = 1,
		    AliasFirst = 2,
		    SwitchAliasFirst = 3,
	    }

	    [SerializeField]
	    private Mode mode = Mode.All;
	    [SerializeField] private Text txt;
        [SerializeField] GameObject goAliasEffect;
        [SerializeField, Attributes.AllowNone]FlagView vSwitchName;
        string _username;
        string _alias;
	    /// <summary>
	    /// Starts true, so switch mode first shows the alias. Later Show calls do not reset it.
	    /// </summary>
	    private bool _isAliasInSwitchMode = true;
        Mode _currentViewMode;
        /// <summary>
        /// An inspector value of Default falls back to All.
        /// </summary>
        Mode DefaultViewMode => mode != Mode.Default ? mode : Mode.All;
        public void Show(string username, string aliasName, Mode viewMode = Mode.Default)
        {
            _username = username;
            _alias = aliasName;
            _currentViewMode = viewMode == Mode.Default ? DefaultViewMode : viewMode;
            // The resolved mode is written back into mode, so it becomes the fallback for later
            // calls that pass Default.
            mode = _currentViewMode;
            Show();
        }
        public string GetUserName()
        {
	        return _username;
        }
        private void Awake()
        {
	        if (vSwitchName != null)
	        {
	        vSwitchName.SetSingleListener(() =>
	        {
				// Clicks in any other mode do nothing.
				if (_currentViewMode == Mode.SwitchAliasFirst)
				{
					_isAliasInSwitchMode = !_isAliasInSwitchMode;
					Show();
				}
	        });
	        }
        }

        void Show()
        {
	        (string txtContent, bool goAlterActive) = Show(_username, _alias, _currentViewMode, _isAliasInSwitchMode);
	        txt.text = txtContent;
	        goAliasEffect.SetActive(goAlterActive);
        }

        static (string txtContent, bool goAlterActive) Show(string username, string aliasName, Mode viewMode, bool isAliasInSwitchMode)
        {
            bool haveAlias = !string.IsNullOrEmpty(aliasName);
            bool haveUsername = !string.IsNullOrEmpty(username);
            string txtContent = string.Empty;
            var goAlterActive = true;
            // With both names present, All gives e.g. "Ace-bob". SwitchAliasFirst gives one of the
            // names and lights the effect only for the alias. Any other mode gives the alias
            // alone.
            if (haveAlias && haveUsername)
            {
	            switch (viewMode)
	            {
		            case Mode.All:
			            txtContent = aliasName + "-" + username;
			            break;
		            case Mode.SwitchAliasFirst:
			            txtContent = isAliasInSwitchMode ? aliasName : username;
			            goAlterActive = isAliasInSwitchMode;
			            break;
		            default:
			            txtContent =  aliasName;
			            break;
	            }
            }
            else if (haveAlias)
            {
                txtContent =  aliasName;
            }
            else if (haveUsername)
            {
                txtContent =  username;
                // With only a username the effect is off. With only an alias it stays on. With
                // neither, the text is empty and the effect is on.
                goAlterActive = false;
            }

            return (txtContent, goAlterActive);
        }
    }
}
