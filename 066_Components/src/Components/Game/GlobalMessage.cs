/*
 * Defines two structs tagged for the game event queue. One describes the next-game button and its
 * tips; the other carries a game type with optional rule data.
 */
using Common;
using GameBase;

namespace Components.Game
{
	[EventQueueMessage("", "game")]
	public struct NextGameModel
	{
		public bool show;
		public bool willQueueNext;
		public System.Action<bool> onClick;
		public string txtBtn;
		public string txtTips;
		public string txtHighlightTips;
		public bool showRocket;

		/// <summary>
		/// A struct constructor must set every field; the button text defaults to the next-game
		/// label, and there is no click handler.
		/// </summary>
		public NextGameModel(bool show)
		{
			this.show = show;
			willQueueNext = false;
			onClick = null;
			txtBtn = "下一局";
			txtTips = null;
			txtHighlightTips = null;
            showRocket = false;
		}

		/// <summary>
		/// Chains the new handler ahead of any existing one, and both receive the queueNext flag.
		/// The change is made to this variable, and a copy of it is returned.
		/// </summary>
		public NextGameModel WrapOnClick(System.Action<bool> actionWithOnClick)
		{
			var rawAction = onClick;
			onClick = (queueNext) =>
			{
				actionWithOnClick(queueNext);
				rawAction?.Invoke(queueNext);
			};
			return this;
		}
	}

	[EventQueueMessage("", "game")]
	public struct GameRuleModel
	{
		public GameType game;

		public object ruleData;

		public GameRuleModel(GameType game, object ruleData = null)
		{
			this.game = game;
			this.ruleData = ruleData;
		}

		public GameRuleModel(string gameSign, object ruleData = null)
		{
			this.game = GameSigns.Parse(gameSign);
			this.ruleData = ruleData;
		}
	}
}
