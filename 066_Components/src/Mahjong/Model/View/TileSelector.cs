
/*
 * Turns TileSelectorModel updates into the local player's available actions. Each update sets
 * whether tiles can be played, shows or cancels the op bar, and rewires the South hand's discard
 * callback. That callback can pass through an optional validator. Op bar clicks reach OnBarAction,
 * which runs the matching SelectOption callback. When eat, gang or bu has several plans, picking
 * the tiles is handed to the hand instead of finishing at once. SelectActionComplete is the shared
 * reset. The last non-empty option and its plans are kept until that reset clears the plans.
 */
using Mahjong;
using Mahjong.Messages;
using Mahjong.Model.View;
using System;
using System.Collections.Generic;
using UnityEngine;
using static Mahjong.Model.TileSelectorModel;

namespace Mahjong.Model.View
{
  [System.Serializable]
  public class TilesEffectEvent : UnityEngine.Events.UnityEvent<TilesEffectArgs> { }

  [System.Serializable]
  public struct TilesEffectArgs
  {
    public TileAction action;
    public bool isHistory;
    public TileCmd cmd;

    private List<Tile> _tiles;
    /// <summary>
    /// The list is created on first read. Because this is a struct, each copy taken before that
    /// first read ends up with its own separate list.
    /// </summary>
    public List<Tile> Tiles { get { if (_tiles == null) { _tiles = new List<Tile>(); } return _tiles; } }
  };
}


namespace Mahjong.Model.View
{
	using System.Collections.Generic;

	using GameBase;
	using static GameBase.EventQueue;

	using Components;
  using Components.CountDown;

	using DG.Tweening;

	using Mahjong;
	using Mahjong.Model.View;
	using Mahjong.Messages;
	using Components.Attributes;
	using System;

	public class TileSelector : ModelingViewInTime<TileSelectorModel>
	{
		[SerializeField]
		private MahjongOpBar _opBar;

		[SerializeField, AllowNone]
		private GameObject _discardValidatorGo;

    [SerializeField, AllowNone]
    private GlobalCountdownManager _countdownMgr;

    [SerializeField, AllowNone]
    private TileEatSelector _tileEatSelector;

    /// <summary>
    /// Always resolves the South hand from the TileManager singleton at each access.
    /// </summary>
    private TileHand MyHand => TileManager.Instance.Hands[WindDirection.South];

		/// <summary>
		/// Both keys exist from the start, so the lookups and assignments below never hit a missing
		/// key; their values are null between actions.
		/// </summary>
		protected Dictionary<MahjongOpBar.Operation, List<GangInfo>> _gangbuPlans = new Dictionary<MahjongOpBar.Operation, List<GangInfo>>() {
			{ MahjongOpBar.Operation.Gang, null },
			{ MahjongOpBar.Operation.Bu, null }
		};

		protected List<int[]> _eatPlans;

		private TileSelectorModel.SelectOption _selectOpt;

		private ITileSelectValidator _discardValidator;

		private void Start()
		{
			_opBar.OperationEvent += OnBarAction;

			if (_discardValidatorGo != null)
			{
				// If the object has no ITileSelectValidator component, the validator stays null
				// and discards go straight to the model.
				_discardValidator = _discardValidatorGo.GetComponent<ITileSelectValidator>();
			}
		}

		protected override void UpdateModel(TileSelectorModel model, ref float timeTaken)
		{
			// A null canPlay leaves the current input state untouched.
			if (model.canPlay.HasValue)
			{
				TileInputManager.Instance.canPlay = model.canPlay.Value;
			}

			UpdateOpBar(model.selectOption, model.cancelSelectOption, model.closeOpBarCallback);

			// Reassigned on every update, so the closure always calls the latest model's
			// onDiscard.
			MyHand.onDiscard = (tile) =>
			{
				if (model.onDiscard == null)
					return;

				if (_discardValidator == null)
				{
					model.onDiscard(tile.Code);
				}
				else
				{
					// On rejection the hand is re-arranged instead of sending the discard.
					_discardValidator.Validate(tile,
						()=> { model.onDiscard(tile.Code); },
						()=> { MyHand.ArrangeTiles(true); });
				}
			};
		}

		private void UpdateOpBar(SelectOption opt, bool isCancelled, System.Action closeCallback)
		{
			// A cancel wins over any options in the same update and fully resets the selection.
			if (isCancelled)
			{
				SelectActionComplete();
				return;
			}

			// An empty option leaves the bar, _selectOpt and the stored plans as they are.
			if (opt.IsEmpty)
			{
				return;
			}

      if (_countdownMgr != null)
      {
				_countdownMgr.Stop();  // 玩家操作时暂停全局倒计时
			}

      _selectOpt = opt;
			_opBar.ShowOperation(10f, true, opt.canEat, opt.canPeng, opt.canGang, opt.canBu, opt.canWin, true, closeCallback);
			_eatPlans = opt.eatPlans;
			_gangbuPlans[MahjongOpBar.Operation.Gang] = opt.gangPlans;
			_gangbuPlans[MahjongOpBar.Operation.Bu] = opt.buPlans;
		}

		virtual public void SelectActionComplete(bool isAnim = true)
		{
			TileInputManager.Instance.canPlay = false;

			MyHand.ResetInteractiveStates(true);
			_opBar.HideOperationBar();
			_eatPlans = null;
			_gangbuPlans[MahjongOpBar.Operation.Gang] = null;
			_gangbuPlans[MahjongOpBar.Operation.Bu] = null;
		}

		public void OnBarAction(MahjongOpBar.Operation op)
		{
			PrettyLog.Log("[OP] selected op: " + op);

			switch (op)
			{
				case MahjongOpBar.Operation.Peng:
					// Peng finishes the selection only when a callback exists; otherwise the bar
					// stays open. Win, by contrast, always finishes.
					if (_selectOpt.onPeng != null)
					{
						_selectOpt.onPeng();
						SelectActionComplete();
					}
					break;
				case MahjongOpBar.Operation.Eat:
					PrettyLog.Log("[EAT] on op Eat");
							processEat();
					break;
				case MahjongOpBar.Operation.Gang:
				case MahjongOpBar.Operation.Bu:
					PrettyLog.Log("[GANG/BU] on op Gang/Bu:" + op);

							processGangBu(op);

					break;
				case MahjongOpBar.Operation.Win:
					if (_selectOpt.onWin != null)
					{
						_selectOpt.onWin();
					}
					SelectActionComplete();
					break;
				case MahjongOpBar.Operation.Cancel:
				// Cancel and any unknown operation are handled as a pass.
				default:
					if (_selectOpt.onCancel != null)
					{
						_selectOpt.onCancel();
					}
					SelectActionComplete();
					break;
			}
		}

		private void processEat()
		{
			Action<int[]> proceedEat = new Action<int[]>((int[] tileCodes)=>{
					if (_selectOpt.onEat != null)
					{
						_selectOpt.onEat(tileCodes);
					}

					if(_tileEatSelector){
						_tileEatSelector.gameObject.SetActive(false);
					}
			});

			// The single-plan path uses _eatPlans[0], so it needs at least one plan.
			if (!_selectOpt.hasMultipleEatPlans)
			{
				PrettyLog.Log("[EAT] single plan");

				proceedEat(_eatPlans[0]);
				SelectActionComplete();
				return;
			}

			PrettyLog.Log("[EAT] multiple plans");

			// This path does not call SelectActionComplete. Play is re-enabled so the player can
			// pick tiles, and the hand's onEat runs proceedEat once a plan is chosen.
			TileInputManager.Instance.canPlay = true;
			MyHand.SetEatPlans(_eatPlans);
			MyHand.onEat = proceedEat;

			if(_tileEatSelector){
					MyHand.onClearEatPlans = ()=>{
						_tileEatSelector.gameObject.SetActive(false);
					};
					_tileEatSelector.Show(_eatPlans, MyHand.NotedTiles);
					// A choice in the eat selector is forwarded to the hand as if the player had
					// selected and confirmed those tiles.
					_tileEatSelector.OnSelected = (option)=>{
            MyHand.SelectTiles(option);
						MyHand.DecideTiles(option);
          };
			}

		}

		private void processGangBu(MahjongOpBar.Operation op)
		{
			bool hasMultiPlans = false;
			TileAction action = TileAction.Unknown;

			switch (op)
			{
				case MahjongOpBar.Operation.Gang:
					hasMultiPlans = _selectOpt.hasMultipleGangPlans;
					action = TileAction.Gang;
					break;
				case MahjongOpBar.Operation.Bu:
					hasMultiPlans = _selectOpt.hasMultipleBuPlans;
					action = TileAction.Bu;
					break;
			}

			// The full plan list for Gang or Bu; the single-plan path reads only its first
			// element.
			var singlePlan = _gangbuPlans[op];

			Action<GangInfo.Type, int> proceedGangBu = new Action<GangInfo.Type, int>((type, tileCode)=>{
					if (_selectOpt.onGangBu != null)
					{
						_selectOpt.onGangBu(action, type, tileCode);
					}
			});

			if (!hasMultiPlans)
			{
				PrettyLog.Log("[GANG/BU] single plan");

				var plan = singlePlan[0];
				// The reset runs before the gang/bu callback here, whereas the eat path runs its
				// callback first.
				SelectActionComplete();
				proceedGangBu(plan.type, plan.tileCode);
			}
			else
			{
				PrettyLog.Log("[GANG/BU] multiple plans");
				// As with eat, the multi-plan path leaves the reset to later and waits for the
				// hand to call onGangBu.
				TileInputManager.Instance.canPlay = true;
				MyHand.SetGangBuPlan(_gangbuPlans[op]);

				MyHand.onGangBu = proceedGangBu;
			}
		}
	}
}
