/*
 * Runs one game room session on the client: it connects to the game hall, or replays a stored
 * record, joins a room, then drives the room through start, balance, restart and exit while
 * passing messages between the network layer, the model controllers and the views. The constructor
 * subscribes WorkLoop to the app update and creates two event queues, one carrying controller
 * messages out to the room comm and one carrying comm and model messages in to this object, the
 * room controller and the sub controllers. After the hall signs in, OnJoinedRoom hands the hall's
 * connection and dispatcher to a room comm built by the subclass and wires the room controller's
 * callbacks back here. Subclasses supply the room controller, room comm and room data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using clojure.lang;
using Common.GameModel;
using Common.GameModel.Chat;
using Common.GameModel.Flag;
using Common.GameModel.View;
using Components;
using Components.Audio;
using Components.Avatar;
using Components.Card;
using Components.Cinematics;
using Components.DataCenter;
using Components.GameEntrance;
using Components.GameRecord;
using Components.RoomStoredItems;
using Components.Table;
using Components.Table.Scripts;
using Components.Topic;
using Components.Cam;
using Components.Game.View;
using Components.UI;
using Components.UI.Help;
using Components.UI.PlayerInfo;
using Components.User;
using AppIntegrated;
using GameBase;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Home;
using Home2;
using UI;
using Components.GlobalScene;
using ActionTopic = Components.Topic.ActionTopic;

namespace Common
{
	public abstract class RoomControllerAdapterBase : QueuedModelingViewController
	{ 
		/// <summary>
		/// Set true in Init and false in Dispose; gates room comm updates and the join or queue
		/// request.
		/// </summary>
		private bool isSceneAlive;
		/// <summary>
		/// Makes Dispose run its teardown once and stops queue requests after teardown has started.
		/// </summary>
		private bool _isDisposing;

		/// <summary>
		/// Live only from ConnectToServer until OnJoinedRoom or CloseComm sets it to null; while it
		/// is set, raw sends and queue requests go through the hall instead of the room comm.
		/// </summary>
		private CustomHallComm hallComm;
		/// <summary>
		/// Set once the hall (or the replay record) reports sign in; ReqAddToRoomIfCan needs both
		/// this and isSceneAlive.
		/// </summary>
		private bool isServerLogined;
		private GameRecordHallComm recordHallComm;
		/// <summary>
		/// Created only for live normal rooms that are not friend games; records one game at a time
		/// and is saved and cleared after each result.
		/// </summary>
		private GameRecorder gameRecorder;

        /// <summary>
        /// Time the last recharge guide was shown, used to drop repeats arriving within one second.
        /// </summary>
        private DateTime lastShowGuideTime;

        /// <summary>
        /// Outgoing queue: the room comm reads it as its client event source, and PushToComm writes
        /// into it.
        /// </summary>
        private EventQueue qCtrlerToComm;
        /// <summary>
        /// Incoming queue: the room comm writes events here, PushToCtrler and PushToModel also
        /// write here, and this object, the sub controllers and the room controller are registered
        /// to receive from it.
        /// </summary>
        private EventQueue qCommToCtrler;
        private RoomCommBase roomComm;
        private RoomCommDataBase _roomData;
        private RoomControllerBase roomController;

        /// <summary>
        /// Jump to another server, stored by didReceiveJumpServerRequest and run later by
        /// ExitServer when the logout back to room completes.
        /// </summary>
        private Action m_jumpServerAction;

        private readonly List<GameModelControllerBase> subCtrlers;
        
        private string GameSign => AppController.GameSign;
        private RoomType EnterRoomType => AppController.Instance.EnterRoomType;
		private TGameServerBase BetInfo => AppController.Instance.JoinServerInfo;

		protected abstract RoomControllerBase CreateRoomController();
		protected abstract RoomCommBase CreateRoomComm();
		protected abstract RoomCommDataBase CreateRoomData();

        private GlobalSceneController globalScene => App.controllerHub.GetSceneController(SceneType.GlobalDefault) as GlobalSceneController;

        /// <summary>
        /// Wires the update loop and queues before anything else, because ConnectToServer and the
        /// replay path can start producing messages at once. In replay mode the passed sub
        /// controllers are not added, and the room is built straight from the stored record.
        /// </summary>
        public RoomControllerAdapterBase(Nornerio.Bamboo.PubSub.PubSub pubSub, List<GameModelControllerBase> subModelCtrlers)
			:base(pubSub)
		{
			{
				AppController.Instance.OnUpdate += WorkLoop;
				qCommToCtrler = new EventQueue();
				qCtrlerToComm = new EventQueue();
				
				subCtrlers = new List<GameModelControllerBase>();
				qCommToCtrler.Register(this);
			}
			if (AppController.Instance.IsReplay)
			{
				LoadRecordRoom();
			}
			else
			{
				AddModelControllers(subModelCtrlers);
				ConnectToServer();
			}

			// The subscription is tied to this object's lifetime through AddTo, so it ends with
			// Dispose.
			App.Topics.Subscribe<CameraStatus>(OnCameraStatus)
                .AddTo(this);

            App.Topics.Publish(new EnterGameServerTopic());
            RefreshGameLogo();
		}

        /// <summary>
        /// Wires each controller to the queues and push callbacks before adding it to the list, so
        /// RegisterModelCtrlersToComm, which walks the list, only sees wired controllers.
        /// </summary>
        public void AddModelControllers(IEnumerable<GameModelControllerBase> modelControllers)
        {
            InitModelCtrlers(modelControllers);
            subCtrlers.AddRange(modelControllers);
        }
        
		/// <summary>
		/// Marks the scene alive before InitView, since InitView calls ReqAddToRoomIfCan, which
		/// returns early unless both the scene is alive and the hall has signed in; whichever of
		/// Init and OnHallLogined happens second therefore sends the join request.
		/// </summary>
		public override void Init()
		{
			isSceneAlive = true;
			UpdateSceneData();
			InitView();
		}

		/// <summary>
		/// The friend game ready clear runs on every call, before the guard; the rest runs once.
		/// The update hook is removed before the comms are closed so WorkLoop no longer touches
		/// them.
		/// </summary>
		public override void Dispose()
		{
            ClearPlayerReadyIfFriendGame();

			if (_isDisposing)
            {
				return;
            }
            _isDisposing = true;

            base.Dispose();
            isSceneAlive = false;
			AppController.Instance.OnUpdate -= WorkLoop;
			CloseComm();
			App.Topics.Publish(new ExitGameServerTopic(ReconnectView.IsReconnecting));
			PushToView(new GameSetView.Model(){ClearShow = true});
			qCommToCtrler.Unregister(this);
		}

		/// <summary>
		/// Reports the current scene as a room scene for this game type and the joined server's
		/// name.
		/// </summary>
		private void UpdateSceneData()
		{
            var gameType = GameSigns.Parse(GameSign);
            App.dataUpdater.UpdateNowSceneData(new UserScene
            {
                SceneType = SceneType.RoomScene,
                GameType = gameType,
                ServerGameName = BetInfo.m_ServerName
            });
		}
		
		private void LoadRecordRoom()
		{
			if (GameRecordPlayer.Instance == null || GameRecordPlayer.Instance.Record == null)
			{
				DebugWrapper.LogErrorFormat("invalid record , back to login page..");
				LoadHomeScene();
				return;
			}
			recordHallComm = new GameRecordHallComm(AppController.Instance.JoinServerInfo, GameRecordPlayer.Instance.Record);
			GameRecordPlayer.Instance.SetDispatcher(recordHallComm.dispatcher);
			GameRecordPlayer.Instance.Play();
            this.OnHallLogined();
            this.OnJoinedRoom(this.recordHallComm.refDataBase.m_JoinedRoom);
		}
		
		/// <summary>
		/// autoQueue is passed through to OnHallLogined and then to ReqAddToRoomIfCan, where it
		/// replaces the normal join or auto queue logic; ReqQueueToCurrentServer uses it to queue
		/// again after reconnecting.
		/// </summary>
		private void ConnectToServer( Action autoQueue = null)
		{
			this.hallComm = new CustomHallComm();
			this.hallComm.CommunicationEncoding = GameBase.SysImport.getGameServerEncoding(GameSign);
			this.hallComm.initComm(null, null, true, true);
			// Registers every sub controller's message types on the hall comm before signing in,
			// so hall messages for them are parsed and queued from the first reply.
			this.RegisterModelCtrlersToComm(this.MakeRegister(this.hallComm));
			this.hallComm.initCustomInfosWithEntranceDataBase(AppController.Instance.getUserLoginInfo(), AppController.Instance.JoinServerInfo);
			this.hallComm.setDelegateBase(new GameBase.HallMsgListener
			{
				OnError = new Action<GameBase.TRoomErrorMsg>(this.HandleCommError),
				OnExitHall = new Action<bool, string>(this.OnHallExited),
				OnGuideMsg = msg => this.HandleGuideMessageInHall(msg, this.hallComm.refDataBase.curServer.rawData),
				OnHeartBeat = new Action<GameBase.THeartBeatMsg>(this.OnHeartBeatTimeout),
				OnInitCompletion = () => this.OnHallLogined(autoQueue),
				OnJoinedRoom = new Action<GameBase.TJoinedGameRoomInfo>(this.OnJoinedRoom),
				OnChatInfo = msg => this.PushToView(msg),
				OnQueueInfo = new Action<GameBase.TQueueInfo>(this.OnQueueInfo),
                OnGameMsgWithHyperlink = this.didReceiveGameMsgWithHyperink,
			});
			this.hallComm.signIn();
		}

		private void OnHallLogined(Action autoQueue = null)
		{
			this.isServerLogined = true;
            var commDataBase = AppController.Instance.IsReplay ? this.recordHallComm.refDataBase : this.hallComm.refDataBase;
			if (this.EnterRoomType == RoomType.NORMAL)
			{
				GA.Report(GADesigns.SignInHall, AppController.GameSign, commDataBase.curServer.safeId);
			}
			this.ReqAddToRoomIfCan(autoQueue);
            RefreshRoomInfo();
            NotifyEnterHallModel(commDataBase.curServer);
            if (ReconnectView.IsReconnecting)
            {
                ReconnectView.Instance.ReconnectSuccess();
                App.Topics.Publish(new ReconnectServerSuccessEvent());
            }
            // Reads roomData here, which creates the room data if needed and recomputes its friend
            // game flag from the current jump event.
            if (AppController.Instance.IsReplay == false && EnterRoomType == RoomType.NORMAL && !this.roomData.isFriendGame)
            {
                this.gameRecorder = GameRecorder.Create(commDataBase.getSelfName(), AppController.GameSign, this.EnterRoomType, commDataBase.curServer.m_ServerName, (long)commDataBase.curServer.m_Multiple, commDataBase.curServer.rawData, hallComm.dispatcher);
                // AutoSave is off, so the record is only written by SaveGameRecord when a game
                // ends.
                this.gameRecorder.AutoSave = false;
                this.gameRecorder.Start();
            }
		}

		/// <summary>
		/// Forwards the hall's queue state to the controller queue as a self queue update, so it
		/// reaches the same handlers as the room comm's queue messages.
		/// </summary>
		private void OnQueueInfo(GameBase.TQueueInfo info)
		{
            App.database.IsQueuing = info.selfIsQueue;
            ClearPlayerReadyIfFriendGame();
            PushToCtrler(new GameBase.TUpdateSelfQueueMsg{IsQueue = info.selfIsQueue, RoomLevel = info.roomLevel});
		}

		/// <summary>
		/// Exactly one recovery branch runs: a failure during reconnection ends the reconnect, a
		/// reconnectable error starts one, and any other error shows a dialog that returns home on
		/// confirmation. Every error is reported and logged regardless of the branch taken.
		/// </summary>
		private void HandleCommError(GameBase.TRoomErrorMsg msg)
		{
			if (ReconnectView.IsReconnecting)
				ReconnectView.Instance.ReconnectFail();
			else if (msg.IsReconnectable)
				this.ReconnectServer();
			else
                ConfirmationBox.ShowMessage(msg.Error, (UnityEngine.Events.UnityAction<bool, object>)((result, state) => this.LoadHomeScene()), ConfirmationBoxButtons.Yes, null, ButtonLayoutType.OKButtonOnRight);
			App.uniReport.ReportStatisticsEvent("游戏服务通信异常", msg.NetState.HasValue ? msg.NetState.Value.ToString() : "null", msg.Error);
			DebugWrapper.LogError((object)string.Format("Game Comm Error: [state={0}, retry={1}]{2}", (object)msg.NetState, (object)msg.IsReconnectable, (object)msg.Error));
		}

		/// <summary>
		/// Inside the room, guide messages are ignored during replay and recharge guides are
		/// dropped; other types are shown as a message box.
		/// </summary>
		private void HandleGuideMessage(GameBase.TGuideMessage guideMessage)
		{
            if (AppController.Instance.IsReplay)
            {
                return;
            }

            if (guideMessage.type == GameBase.TGuideMessageType.gmRechargeGuide)
            {
                return;
            }

            MessageBox.ShowMessage(guideMessage.message, null, null);
        }
        
        /// <summary>
        /// In the hall, recharge guides get the local recharge flow instead of a plain message,
        /// limited to one per second. Example: if the last guide was shown at t = 10.5 s and
        /// another arrives at t = 11.2 s, now minus one second is 10.2 s, which is earlier than
        /// 10.5 s, so it is dropped.
        /// </summary>
        private void HandleGuideMessageInHall(GameBase.TGuideMessage guideMessage, object server)
        {
            if (guideMessage.type == GameBase.TGuideMessageType.gmRechargeGuide)
            {
                var now = DateTime.Now;
                if (lastShowGuideTime > now.AddSeconds(-1))
                {
                    return;
                }
                lastShowGuideTime = now;
                ShowLocalRechargeGuide(server);
                return;
            }
            MessageBox.ShowMessage(guideMessage.message, null, null);
        }

        /// <summary>
        /// The callback decides what to do after the guide closes. Outside a running game, if the
        /// current value of App.database.Wuxing already meets the server's minimum, the jump is
        /// reported as ignored with a "-useless" suffix; otherwise queuing resumes. During a game
        /// the jump is reported as ignored.
        /// </summary>
        private void ShowLocalRechargeGuide(object server)
        {
            App.GameLoader.ShowRechargeGuide(server, (type) =>
                {
                    if (App.database.CurrentGameStatus != Components.DataCenter.GameStatus.PlayingGame)
                    {
                        var curWuxing = App.database.Wuxing;
                        var minWuxing = DataConverter.GetFieldMinWuxing(server);
                        if (DataConverter.IsHitMin(minWuxing, curWuxing))
                        {
                            GAImportHome.IgnoreJumpEntranceFromGuide(server, $"{type}-useless");
                            return;
                        }
                        GameEntranceCtrler.ContinueQueue(nameof(GameEntranceQueueType.RechargeGuide));
                    }
                    else
                    {
                        GAImportHome.IgnoreJumpEntranceFromGuide(server, type.ToString());
                    }
                },
                null);
        }

		private void RequireGuideMsg(GameBase.TGuideMessage message)
		{
            this.HandleGuideMessage(message);
		}

		/// <summary>
		/// Shows the return control only while the camera is on the final score preset; closing it
		/// hides the final score view and goes home.
		/// </summary>
		private void OnCameraStatus(CameraStatus cameraStatus)
		{
            PushToViewNoBlocking(new FinalGameScoreReturnView.Model(){
                IsShow = cameraStatus.Preset.type == CameraPresetType.FinalScore,
                OnClose = () =>
            {
                PushToViewNoBlocking(new FinalGameScoreView.Model{show = false});
                ReqReturn();
            }
            });
		}

        /// <summary>
        /// Only an exit the player started tears down the recorder and comms and goes home; other
        /// exits are left to the error and reconnect handling.
        /// </summary>
        private void OnHallExited(bool isSelfExit, string userName)
		{
			if (isSelfExit)
			{
				if (gameRecorder != null)
				{
					gameRecorder.Dispose();
					gameRecorder = null;
				}
				CloseComm();
				LoadHomeScene();
			}
		}

		/// <summary>
		/// Every heartbeat updates the weak network indicator; only the Dead status starts a
		/// reconnect.
		/// </summary>
		private void OnHeartBeatTimeout(GameBase.THeartBeatMsg msg)
		{
			PushToView(NetworkWeakView.Model.BuildUsingHeartBeatStatus(msg.Status));
			if (msg.Status == GameBase.HeartBeat.Status.Dead)
			{
				ReconnectServer();
			}
		}

		/// <summary>
		/// Created on first read and recreated after CloseComm clears it. The friend game flag is
		/// recomputed on each read: it is true only when the current jump event has a table number,
		/// its game type matches this game's sign, and its server name matches the joined server.
		/// </summary>
		public GameBase.RoomCommDataBase roomData
		{
			get
			{
				if (_roomData == null)
				{
					_roomData = CreateRoomData();
				}
                _roomData.isFriendGame = !string.IsNullOrEmpty(jumpEvent?.GameHyperlink?.serverTable?.number)
                    && ExtendServerGameType.ToGameType(jumpEvent.GameHyperlink.gameType) == GameSigns.Parse(GameSign)
                    && jumpEvent.GameHyperlink.serverName == this.BetInfo.m_ServerName;
				return _roomData;
			}
		}
		
		internal RoomControllerBase RoomController => roomController;

        /// <summary>
        /// Moves the connection from hall to room. The live path retains the super block count on
        /// the hall, hands its net client and dispatcher to the new room comm, disables the hall
        /// and drops it; the room comm releases the count once the room controller is wired. From
        /// here raw sends go through the room comm.
        /// </summary>
        private void OnJoinedRoom(GameBase.TJoinedGameRoomInfo info)
		{
			CardNetClient netCtrl = null;
			GameBase.DispatchMessage dispatcher = null;
			GameBase.HallCommDataBase infoBase = null;
			if (AppController.Instance.IsReplay)
			{
				netCtrl = recordHallComm.netCtrl;
				dispatcher = recordHallComm.dispatcher;
				infoBase = recordHallComm.refDataBase;
			}
			else
			{
				hallComm.retainSuperBlockCount();
				netCtrl = hallComm.netCtrl;
				dispatcher = hallComm.dispatcher;
				infoBase = hallComm.refDataBase;
				hallComm.disableComm(false);
				hallComm = null;
			}
			
			roomData.initWithHallDataBase(infoBase);
			roomComm = CreateRoomComm();
			roomComm.CommunicationEncoding = GameBase.SysImport.getGameServerEncoding(GameSign);
			// The third argument is false in replay, so the room comm is built over the record's
			// net client and dispatcher rather than a live one.
			roomComm.initComm(netCtrl, dispatcher, !AppController.Instance.IsReplay, true);
			// Registers the sub controllers' message types again, this time on the room comm.
			RegisterModelCtrlersToComm(MakeRegister(roomComm));
			roomComm.initCommData(roomData);
			roomComm.setCommEventReceiver(qCommToCtrler);
			roomComm.setClientEventSource(qCtrlerToComm);
			// The room controller must be registered on the incoming queue after init, and only
			// then is the block released, so queued room messages are not handled before its
			// callbacks are set.
			roomController = CreateRoomController();
			roomController.initCommData(roomData, null);
			roomController.pushToView = PushViewModel;
            roomController.PushToViewAwaitable = PushToView;
			roomController.PushToModel = PushToModel;
			roomController.PushToComm = PushToComm;
			roomController.PushToCommRaw = PushToCommRaw;
			roomController.OnBalanceFinish = RestartGameNormal;
			roomController.StartNextGame = RestartGameAndAutoQueue;
			roomController.ShowSimpleBalance = ShowLastGameSimpleBalance;
			roomController.ShowFinalGameScoreView = ShowFinalGameScoreView;
			// A pending hyperlink jump keeps the player in the room by restarting, so the jump can
			// proceed; otherwise it goes home.
			roomController.ReturnToHome = () =>
			{
				if (App.GameHyperlinkOpener.IsWaitingJump)
				{
					RestartGame();
					return;
				}
				LoadHomeScene();
			};
			roomController.OnExitServer = ExitServer;
			roomController.init(false);
			qCommToCtrler.Register(roomController);
			roomComm.releaseSuperBlockCount();
			NotifyEnterRoomModel(false);
			if (gameRecorder != null)
            {
				gameRecorder.SetSendEvent(roomComm);
            }
		}
		
		/// <summary>
		/// Order matters here: the recorder gets the room, seat and character before the model
		/// hears of the game start, and the dealer flag is pushed after the room controller has
		/// handled the start message, when the maker count is read from room data.
		/// </summary>
		public void didReceiveGameStarted(GameBase.TGameStartMsg msg, long receiveTimeTicks)
		{
			App.database.CurrentGameStatus = Components.DataCenter.GameStatus.PlayingGame;
            ClearPlayerReadyIfFriendGame();
            RefreshReturnView(false);
			App.audioPlayer.SetAudioSourceVolume(AudioSourceType.Sound, 0.7f);
			App.AudioManager.PlayBGM();
            PushToView(new CardCmds { reset = true });
			RefreshTrashTalkView(TrashTalkManager.Model.IsInitShow(GameSign));
			if (gameRecorder != null)
			{
				gameRecorder.SetRoomSeat(roomData.m_RoomName, roomData.m_SeatIdx);
				gameRecorder.SetCharacter(roomData.self);
			}
			NotifyStartGame(msg.MakerSeatIdx);
			roomController.onGameStarted(msg);
			if (DealerFlag.IsInitShow(AppController.GameSign))
			{
				PushToView(new DealerFlag((int)roomData.SeatIndexToSeatType(msg.MakerSeatIdx), true, roomData.m_MakerTimes));
			}
            
            RefreshRoomInfo(true);
            PushToView(new RandomAnimPlayerModel { Reset = true });
			App.Topics.Publish(new StartServerGameTopic());
            if (!App.appController.IsReplay)
            {
                PushToView(new MyInfoView.Model { reset = true });
            }

            StartPlay();
            
            GameEntranceCtrler.HideFieldViews();
		}

        /// <summary>
        /// In global queue mode, the intro is highlighted only when the field joined now differs
        /// from the last one entered, and the last field is updated. Example: last field A, now B,
        /// so highlight is true and A becomes B; joining B again gives false. Outside that mode the
        /// last field is cleared.
        /// </summary>
        private void StartPlay()
        {
	        bool highlightWhenStartPlay = false;
	        if (App.GameEntrance.IsGlobalQueueMode)
	        {
                var currentJoinFiledId = GameEntranceCtrler.InField;
                
                var lastEnterFiledId = App.database.LastEnterFieldId;

                App.database.LastEnterFieldId = currentJoinFiledId;

                highlightWhenStartPlay = currentJoinFiledId != lastEnterFiledId;
	        }
	        else
	        {
		        App.database.LastEnterFieldId = null;
	        }

            // The play task and highlight flag are stored in the database so other views can wait
            // on or read them.
            var playTask = PushToViewNoBlocking(GameIntroModel.Play(highlightWhenStartPlay));
            App.database.ShowGameServerInfoAndStartPlay = playTask;
            App.database.HighlightGameServerInfoWhenStartPlay = highlightWhenStartPlay;
        }

		/// <summary>
		/// Ready markers are only cleared while the game has not started.
		/// </summary>
		public void didReceiveSelfIsQueueing(GameBase.TUpdateSelfQueueMsg msg, long receiveTimeTicks)
		{
			App.database.IsQueuing = msg.IsQueue;
            if (!roomData.m_GameStarted)
            {
                this.ClearPlayerReadyIfFriendGame();
            }
        }
		
		/// <summary>
		/// While history is being replayed, all audio is muted and a cut scene covers the table.
		/// </summary>
		public void didReceiveGameHistory(GameBase.TGameHistoryMsg msg, long receiveTimeTicks)
		{
			App.audioPlayer.IsMuteAll = msg.IsInHistory;
			if (msg.IsInHistory)
				CutScene.Show(null);
			else
				CutScene.Hide();
		}
		
		public void didReceiveChangeRoom(GameBase.TChangeRoomMsg msg, long receiveTimeTicks)
		{
			RefreshRoomInfo();
		}
		
		public void didReceiveRoomError(GameBase.TRoomErrorMsg msg, long receiveTimeTicks)
		{
			this.HandleCommError(msg);
		}
		
		public void didReceiveGuideMessage(GameBase.TGuideMessage guideMessage, long receiveTimeTicks)
		{
            this.HandleGuideMessage(guideMessage);
        }
		
		/// <summary>
		/// Marks the balance stage, tells the models the game is over and balance has begun, hides
		/// trash talk and close ups, then saves the record.
		/// </summary>
		public void didReceiveGameBalance(GameBase.TGameBalanceMsg msg, long receiveTimeTicks)
		{
			App.database.CurrentGameStatus = Components.DataCenter.GameStatus.ShowBalance;
			NotifyStartBalanceModel();
			RefreshTrashTalkView(false);
            PushToView(new AvatarCloseupModel {canSeeCloseup = false});
			SaveGameRecord();
		}
		
		/// <summary>
		/// Hyperlinks opened while the room is in game history are marked with an in-history? key;
		/// assoc returns a new map, so the original message stays unchanged.
		/// </summary>
		public void didReceiveGameMsgWithHyperink(GameBase.GameMsgWithHyperlink msg, long receiveTimeTicks)
		{
            var msgObj = msg.Msg;
            // 这里判断如果在群牌隔离，这里需要添加 in-history? 字段
            if (roomController?.isInGameHistroy == true && msgObj is IPersistentMap map)
            {
                msgObj = map.assoc(Clj.Keyword("in-history?"), true);
            }
            HyperlinkContext.OpenHyperlinks(msgObj);
        }

        /// <summary>
        /// The jump runs at once when still in the hall or for one specific game sign; otherwise
        /// the room is asked to log out back to the room, and ExitServer runs the stored jump when
        /// that completes.
        /// </summary>
        public void didReceiveJumpServerRequest(JumpServerRequest req, long ticks)
        {
            m_jumpServerAction = () => { App.GameLoader.EnterServerGame(req.Server); };
            if (hallComm != null)
                m_jumpServerAction();
            else if (GameSign == "3DNCGZ")
                m_jumpServerAction();
            else
                PushToCtrler(new GameBase.TRequestLogoutRoomMsg {Action = GameBase.ExitHallAction.ToRoom});
        }

        /// <summary>
        /// Sign out is reported only for normal rooms. A ToRoom exit runs any stored jump and
        /// leaves the comms open; any other action closes them.
        /// </summary>
        private void ExitServer(GameBase.ExitHallAction action)
        {
            if (this.EnterRoomType == RoomType.NORMAL)
			{
				GA.Report(GADesigns.SignOutHall, AppController.GameSign, this.roomData.serverInfo?.safeId);
			}
            if (action == GameBase.ExitHallAction.ToRoom)
            {
                if (m_jumpServerAction != null)
                {
                    m_jumpServerAction();
                }
            }
            else
            {
                CloseComm();
            }
        }

        /// <summary>
        /// True only when neither hall nor room comm exists, that is after CloseComm;
        /// ReqQueueToCurrentServer then signs in again.
        /// </summary>
        private bool NeedRelogin => hallComm == null && roomComm == null;

        /// <summary>
        /// Two overloads handle a game with no winner from two message families; both save the
        /// record and send a game over with IsWinNone set, and the first also hides trash talk.
        /// </summary>
        public void didReceiveGameWinNone(PHZ.TWinNone msg, long receiveTimeTicks)
		{
            SaveGameRecord();
			RefreshTrashTalkView(false);
            PushToModel(new GameModelEvents.GameOver { IsWinNone = true });
		}

		public void didReceiveGameWinNone(WELBENO.Comm.Resp.WinNone msg, long ticks)
		{
            SaveGameRecord();
            PushToModel(new GameModelEvents.GameOver { IsWinNone = true });
		}
		
		/// <summary>
		/// Saves only for a live recorded game that is not a friend game, storing the winning value
		/// from the room controller; Clear readies the recorder for the next game in the same
		/// session.
		/// </summary>
		private void SaveGameRecord()
		{
			if (gameRecorder != null && !roomData.isFriendGame)
			{
				gameRecorder.SetGameResult(roomController.GetSelfWinWuxing());
				gameRecorder.Save();
				gameRecorder.Clear();
			}
		}

		/// <summary>
		/// Goes through the outgoing queue, so the room comm sees the message on a later WorkLoop
		/// pump rather than at once.
		/// </summary>
		private void PushToComm(object msg)
		{
			if (qCtrlerToComm != null)
			{
				qCtrlerToComm.PushMsg<object>(msg);
			}
		}
		
		/// <summary>
		/// Called every app update. The hall comm always updates while it exists, the room comm
		/// only while the scene is alive, then both queues are pumped, incoming first.
		/// </summary>
		private void WorkLoop(long ms)
		{
			if (hallComm != null)
			{
				hallComm.update(ms);
			}
			if (roomComm != null && this.isSceneAlive)
			{
				roomComm.update(ms);
			}
			if (this.qCommToCtrler != null)
			{
				this.qCommToCtrler.Update();
			}
			if (this.qCtrlerToComm != null)
			{
				this.qCtrlerToComm.Update();
			}
		}

		/// <summary>
		/// Detaches the room comm from both queues before closing it, and clears the room data so
		/// the next roomData read builds a fresh one. The room controller is unregistered and
		/// destroyed, but the field keeps its reference.
		/// </summary>
		private void CloseComm()
		{
            App.database.IsQueuing = false;
            if (hallComm != null)
			{
				hallComm.closeComm();
				hallComm = null;
			}
			if (roomComm != null)
			{
				roomComm.setCommEventReceiver(null);
				roomComm.setClientEventSource(null);
				roomComm.closeComm();
				roomComm = null;
				_roomData = null;
			}
			if (roomController != null)
			{
				this.qCommToCtrler.Unregister(roomController);
				roomController.destroy();
			}
		}
		
		/// <summary>
		/// Reloads the room scene and starts the reconnect view; recovery then continues through
		/// the hall error and sign in handlers.
		/// </summary>
		private void ReconnectServer()
		{
            SceneLoader.Instance.Load(SceneType.RoomScene, false);
			ReconnectView.Instance.ReconnectStart(10, 3);
			App.Topics.Publish(new ReconnectServerEvent());
		}

		/// <summary>
		/// Gives each controller the view, controller queue and raw send callbacks and a room data
		/// getter that reads the current roomData on each call, then registers it on the incoming
		/// queue and ties it to this object's lifetime.
		/// </summary>
		private void InitModelCtrlers(IEnumerable<GameModelControllerBase> modelCtrlers)
        {
            foreach (var sub in modelCtrlers)
            {
                sub.PushToView = PushViewModel;
                sub.PushToCtrler = PushToCtrler;
                sub.PushToComm = PushToCommRaw;
                sub.GetRoomData = () => roomData;
                qCommToCtrler.Register(sub);
            }
            modelCtrlers.AddTo(this);
        }
		
		private void RegisterModelCtrlersToComm(Action<Type> reg)
        {
            foreach (var sub in subCtrlers)
            {
                sub.RegisterCommMsg(reg);
            }
        }

		/// <summary>
		/// Returns a registration callback for one comm: for each message type it registers the
		/// type's header, and each matching incoming string list is parsed into that type with its
		/// receive time and queued for the controllers.
		/// </summary>
		public Action<Type> MakeRegister(GameBase.CommBase comm)
		{
			return type =>
			{
				comm.RegisterMsgAfterInitComm(GameBase.CommHelper.FetchHeader(type), (strList, ticks) => {
					this.PushToModel(GameBase.CommHelper.Parse(type, strList, ticks));
				});
			};
		}
		
		/// <summary>
		/// Both model and controller messages end up on the same incoming queue and are delivered
		/// on the next WorkLoop pump.
		/// </summary>
		private void PushToCtrler(object msg)
		{
			if (this.qCommToCtrler != null)
			{
				this.qCommToCtrler.PushMsg<object>(msg);
			}
		}
		
		/// <summary>
		/// Sends immediately, preferring the hall comm while it exists; returns false when neither
		/// comm is open.
		/// </summary>
		private bool PushToCommRaw(List<string> data)
		{
			if (hallComm != null)
			{
				return hallComm.sendData(data);
			}
			return roomComm != null && roomComm.sendData(data);
		}
		
		private void PushToModel(object msg)
		{
			PushToCtrler(msg);
		}
		
		private void NotifyEnterHallModel(GameBase.TGameServerBase server)
		{
			PushToModel(new GameModelEvents.EnterHall
			{
				ServerInfo = server
			});
		}
		
		/// <summary>
		/// Coming back from a balance sends ExitBalance, a fresh entry sends ExitHall; EnterRoom
		/// follows either way with the room name.
		/// </summary>
		private void NotifyEnterRoomModel(bool isBackFromBalance)
		{
			if (isBackFromBalance)
			{
				PushToModel(default(GameModelEvents.ExitBalance));
			}
			else
			{
				PushToModel(default(GameModelEvents.ExitHall));
			}
			PushToModel(new GameModelEvents.EnterRoom
			{
				IsBackFromBalance = isBackFromBalance,
				RoomName = roomData.m_RoomName
			});
		}
		
		private void NotifyStartGame(int makerSeatIdx)
		{
			PushToModel(new GameBase.TGameStartViewCmd
			{
				DealerSeatIndex = makerSeatIdx,
				ServerId = roomData.serverInfo.m_ServerId,
				IsInHistory = roomData.m_IsInGameHistroy
			});
		}
		
		private void NotifyStartBalanceModel()
		{
			PushToModel(default(GameModelEvents.GameOver));
			PushToModel(default(GameModelEvents.EnterBalance));
		}

		/// <summary>
		/// Sets up the room view on Init: clears cut scene and waiting state, tries to join or
		/// queue, then pushes seats, camera, self player, recharge, room and idle animation views.
		/// Live play shows the self player info; replay resets it.
		/// </summary>
		private void InitView()
        {
			CutScene.Hide();
			Components.Waiting.ClearInstance();
            ReqAddToRoomIfCan();
			RefreshReturnView(true);

            PushToViewNoBlocking(RoomCommDataBase.GetRoomSeatModel());
            InitGameCamera();
            RefreshTrashTalkView(false);
            var selfModel = new PlayerModel(App.database.UserData)
            {
                status = PlayerModel.Status.Joined,
                hideJoinedEffect = GameEntranceCtrler.IsInGame
            };
			PushToViewNoBlocking(selfModel);
            if (!App.appController.IsReplay)
            {
                PushToView(new MyInfoView.Model { playerModel = selfModel });
            }
            else
            {
                PushToView(new MyInfoView.Model { reset = true });
            }

			App.GlobalSceneCtrler.userCtrler.InitExchangeCoinsView();
			
			PushToView(HomePlayerEnterRoomView.Model.EnteredRoom);

			globalScene.userCtrler.InitRechargeViewInGame();
			HostRoomViewController.SetMyRoomView(o => PushToView(o));
			
            PushToView(new RandomAnimPlayerModel
            {
                Category = RdAnimCategory.IdleInGame,
                ApplySeats = RandomAnimPlayerModel.Self
            });
            RefreshUI();
			App.AudioManager.PlayBGM();
        }

		/// <summary>
		/// When the round count has reached the maximum, the final score is shown instead of
		/// restarting. Otherwise the room comm is unblocked and restarted, the controller resets,
		/// and the view is reset: dealer flags off for every seat, the active status cleared, idle
		/// animation applied.
		/// </summary>
		private void RestartGame()
		{
			if (CheckMaxRound(roomData.m_Round, roomData.m_MaxRound))
			{
				ShowFinalGameScoreView();
				return;
			}
			InitGameCamera();
			App.database.CurrentGameStatus = Components.DataCenter.GameStatus.Idle;
			roomComm.releaseSuperBlockCount();
			roomComm.restart();
			roomController.restartGame();
			RefreshReturnView(true);
			NotifyEnterRoomModel(true);
            for(var i=0; i<roomData.PlayerCount; i++)
                PushToView(new DealerFlag(i, false, 0));
            PushToView(new PlayerStatusFlag(Clj.Map(Clj.Keyword("active"), false)));
            PushToView(new RandomAnimPlayerModel { Category = RdAnimCategory.IdleInGame, ApplySeats = RandomAnimPlayerModel.Self});
            App.Topics.Publish(new EndServerGameTopic());
			if (AppController.Instance.IsReplay)
			{
				App.Topics.Publish(new EndRecordTopic());
			}
            RefreshUI();
            RefreshRoomInfo();
            if (!App.appController.IsReplay)
            {
                var selfModel = new PlayerModel(App.database.UserData){status = PlayerModel.Status.Joined};
                PushToView(new MyInfoView.Model { playerModel = selfModel });
                // Outside friend games, seats 1 up to the minimum player count minus one are shown
                // as quit. Example: minimum 4 gives seats 1, 2 and 3; a seat with no player name,
                // or no stored user, gets the unknown user.
                if (!(roomData?.isFriendGame ?? false))
                {
                    for (int count = TOnlineGameInfos.instance().minPlayerCount, idx = 1; idx < count; ++idx)
                    {
                        var userName = roomData?.getPlayerInfoByTSeatType((GameBase.TSeatType)idx)?.m_Name;
                        var userData = userName != null ? App.database.UserInfos[userName] : null;
                        PushToView(new PlayerModel(idx, userData ?? UserData.UnknownUser,
                            PlayerModel.Status.Quitted,
                            UserAndAliasNameView.Mode.Default));
                    }
                }
            }
		}

        private void RefreshUI()
        {
            // 这是快速解决在刷新最终结果页面后UI背景闪白的方案
            SingletonSceneMonoBehaviour<CameraManager>.FindInstance.UICamera.enabled = true;
        }

        private void RestartGameNormal()
		{
			RestartGame();
		}

		/// <summary>
		/// Records the quick next game click, shows the last simple balance, restarts, then resumes
		/// queuing.
		/// </summary>
		private void RestartGameAndAutoQueue()
		{
            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickQuickNextGame));
			ShowLastGameSimpleBalance();
			RestartGame();
            GameEntranceCtrler.ContinueQueue(nameof(GameEntranceQueueType.QuickNextGame));
		}

		/// <summary>
		/// True only when both counts are positive and equal. Example: 8 and 8 gives true; 3 and 8
		/// or 0 and 0 gives false.
		/// </summary>
		private static bool CheckMaxRound(int roomDataMRound, int roomDataMMaxRound)
		{
			return roomDataMRound > 0 && roomDataMMaxRound > 0 && roomDataMRound == roomDataMMaxRound;
		}

		private void ShowLastGameSimpleBalance()
		{
			if (roomData.m_BalanceSimpleModel != null)
				PushToViewNoBlocking(roomData.m_BalanceSimpleModel);
		}
		
        /// <summary>
        /// Does nothing until both the scene is alive and the hall has signed in, and only for
        /// normal rooms while not reconnecting. A friend game creates its table and stops; replay
        /// stops; a passed autoQueue runs instead of the rest. Exceptions are logged and swallowed.
        /// </summary>
        private void ReqAddToRoomIfCan(Action autoQueue = null)
        {
            if (!isSceneAlive || !isServerLogined)
                return;
			if (EnterRoomType == RoomType.NORMAL && !ReconnectView.IsReconnecting)
			{
				try
				{
					if (TryToJoinFriendGame())
                    {
                        return;
					}
                    if (AppController.Instance.IsReplay)
                    {
                        return;
                    }
                    if (autoQueue != null)
                    {
                        autoQueue();
                        return;
                    }
                    // 这里开始处理自动排队/继续排队逻辑
                    var server = this.hallComm?.refDataBase?.curServer?.rawData;
                    // Auto queue resumes only when the server's field has auto queue on, the
                    // player is not already in a game, and exactly one field is queuing and it is
                    // this server's field.
                    if (server != null && DataConverter.GetFieldIsAutoQueue(server))
                    {
                        if (GameEntranceCtrler.IsInGame)
                        {
                            return;
                        }
                        var onQueueFieldIds = GameEntranceCtrler.OnGoing.CastEnumerable().Cast<string>().ToArray();
                        if (onQueueFieldIds.Length == 1 && onQueueFieldIds[0] == DataConverter.GetFieldId(server))
                        {
                            GameEntranceCtrler.ContinueQueue(nameof(GameEntranceQueueType.Auto));
                        }
                    }
				}
				catch (Exception e)
				{
					DebugWrapper.LogExceptionWithExtraMessage(e, "请求排队失败！");
				}
			}
		}

        private JumpGameEvent jumpEvent => App.GameHyperlinkOpener.CurrentJumpGameEvent;
		
		/// <summary>
		/// With no comm open, a queue start signs in again and repeats itself from the sign in
		/// callback. When the hall is still open, a friend game starts there or the hall queues; in
		/// the room, a friend game start is sent or a queue message is queued.
		/// </summary>
		public void ReqQueueToCurrentServer(bool startQueue)
		{
			bool needRelogin = NeedRelogin;
			if (_isDisposing)
            {
				return;
            }
			// Both operands are plain booleans, so this behaves as a logical and.
			if (startQueue & needRelogin)
			{
				ConnectToServer(() => ReqQueueToCurrentServer(startQueue: true));
				return;
			}
			if (startQueue)
			{
				App.GameLoader.DisposeGuide();
            }
			if (hallComm != null)
			{
				if (!TryToStartFriendGame(startQueue, forHall: true))
                {
                    hallComm.requireQueueJoinRoom(startQueue);
				}
			}
			else if (roomComm != null && !TryToStartFriendGame(startQueue))
			{
				PushToComm(new GameBase.TRequestQueueMsg {IsQueue = startQueue});
			}
		}

        /// <summary>
        /// Returns false unless starting a friend game, so the caller sends a normal queue request;
        /// otherwise sends the start request through the hall's joined room or through the outgoing
        /// queue using the room data seat.
        /// </summary>
        private bool TryToStartFriendGame(bool startQueue, bool forHall = false)
        {
            if (!startQueue || !roomData.isFriendGame)
            {
                return false;
            }
            if (forHall)
            {
                hallComm.requestToStart(hallComm.refDataBase.m_JoinedRoom.roomName, hallComm.refDataBase.m_JoinedRoom.seatIdx);
            }
            else
            {
                PushToComm(new GameBase.TRequestStartGameMsg { RoomName = roomData.m_RoomName, SeatIndex = roomData.m_SeatIdx });
            } 
            return true;
        }
        
        /// <summary>
        /// Requests a table for the jump event's table number under the current user and marks the
        /// hall data as a friend game; the jump event is read without a null check, which the
        /// roomData flag ensures is set whenever this passes the first test.
        /// </summary>
        private bool TryToJoinFriendGame()
        {
            if (!roomData.isFriendGame)
            {
                return false;
            }
            hallComm.requireQijuCreate(jumpEvent.GameHyperlink.serverTable?.number, App.database.CurrentUsername, "", BuildTableInfo(jumpEvent.GameHyperlink.serverTable));
            hallComm.refDataBase.isFriendGame = true;
            return true;
        }

        /// <summary>
        /// Example: a table with max round 8 gives "is-friend-game=true&amp;max-round=8"; no table
        /// gives an empty string.
        /// </summary>
        private string BuildTableInfo(ServerTable serverTable)
        {
            if (serverTable != null)
            {
                return "is-friend-game=true&max-round=" + serverTable?.maxRound;
            }
            return "";
        }
        
        private void ReqReturn()
		{
			LoadHomeScene();
		}

		/// <summary>
		/// Pushes every player's model, then the result panel and score board. The panel's win or
		/// lose style uses the score at index 0. Board rows keep each entry's original seat through
		/// the indexed Select, are sorted by score, and only the top row gets the strong style.
		/// Example: scores -5, 12, -7 give seat 1 strong win, then seat 0 and seat 2 normal lose.
		/// </summary>
		private void ShowFinalGameScoreView()
		{
			for (var i = 0; i < roomData.PlayerCount; i++)
			{
				PushToView(roomData.GetPlayerModel(i));
			}
			
			PushToViewNoBlocking(new FinalGameScoreView.Model
			{
				show = true,
				style = roomData.m_FinalGameScoreItems[0].Item1 > 0 ? FinalGameScoreView.Model.Style.Win : FinalGameScoreView.Model.Style.Lose,
				hostUserPropInfo = App.database.UserInfos[App.database.CurrentHostUserName]?.UserInfo,
				userPropInfo = App.database.UserInfos[roomData.self.m_Name]?.UserInfo,
			});
			
			PushToViewNoBlocking(new FinalGameScoreBoardView.Model
			{
				title = roomData.serverInfo.m_ServerName,
				description = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
				header =  new FinalGameScoreItemView.Model
				{
					items = new []
					{
						"玩家",
						"胜负",
						"总分"
					}
				},
				userScores = roomData.m_FinalGameScoreItems
					.Select((m, seat) => (m.Item1, m.Item2, m.Item3, seat))
					.OrderByDescending((m) => m.Item1)
					.Select((m, i) => new FinalGameScoreItemView.Model
					{
						style = i == 0 ? (m.Item1 > 0 ? FinalGameScoreItemView.Style.StrongWin : FinalGameScoreItemView.Style.StrongLose)
							    : (m.Item1 > 0 ? FinalGameScoreItemView.Style.NormalWin : FinalGameScoreItemView.Style.NormalLose),
						items = new string[] {
							GetPlayerDisplayName(m.seat),
							$"{m.Item2}赢{m.Item3}输",
							$"{m.Item1}"
						}
					})
					.ToArray(),
                interactions = GameConfig.Instance().App.AppDeliveryConfig.CanShareToAtLeastOnePlatform ? new []
                {
                    ("分享成绩", new UnityEngine.Events.UnityAction(() =>
                    {
                        globalScene.ShareScreenShotCtrler.CreateShareFullScreenShot(null, null, null);
                        App.Topics.Publish(
                            ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickShareFromFriendGame, roomData.m_GameID));
                    }))
                } : Array.Empty<(string, UnityEngine.Events.UnityAction)>()
			});
		}

		/// <summary>
		/// Loads the server scene and resets the game status and last entered field, so the next
		/// start is compared against no previous field.
		/// </summary>
		private void LoadHomeScene()
		{
			AppController.Instance.LoadServerScene();
			App.database.CurrentGameStatus = Components.DataCenter.GameStatus.Idle;
            App.database.LastEnterFieldId = null;
		}

		public void RefreshReturnView(bool canReturn)
		{
			PushToView(new ReturnModel(OnClickReturn, canReturn));
		}

		public void OnClickReturn()
		{
			GAImportRoom.ExitRoom();
            ReqReturn();
		}

        /// <summary>
        /// Reading roomData here can create the room data and recomputes its friend game flag.
        /// </summary>
        private void ClearPlayerReadyIfFriendGame()
        {
            if (roomData.isFriendGame)
            {
                PushToView(new PlayerReadyView.Model {Clear = true});
            }
        }
		
		private void RefreshGameLogo()
		{
			PushToViewNoBlocking(new GameSetView.Model { GameType = GameSigns.Parse(AppController.GameSign) });
		}
		
		/// <summary>
		/// Uses the field's name on table when the server data has one, otherwise the server name
		/// and multiple joined by a space; the info is placed on the table or in the UI according
		/// to the flag.
		/// </summary>
		private void RefreshRoomInfo(bool table = false)
		{
			var tGameServerBase = AppController.Instance.JoinServerInfo;
			var r = tGameServerBase?.rawData?.Get(Clj.Keyword("field", "name-on-table"))?.CastString();
			if (r == null)
			{
				r = $"{tGameServerBase?.m_ServerName} {tGameServerBase?.m_Multiple}";
			}
			PushToViewNoBlocking(new RoomInfoViewModel(r, 
				table ? RoomInfoPosition.TABLE
			: RoomInfoPosition.UI));
            PushToViewNoBlocking(GameHelpToolBarView.ModelFromField(tGameServerBase?.rawData));
		}

        private void InitGameCamera()
        {
                        PushToViewNoBlocking(new GameIntroModel(GameIntroModel.State.Ready, false));
        }

        /// <summary>
        /// Player names are supplied by a callback, so they are read from the room data when the
        /// view asks rather than now.
        /// </summary>
        private void RefreshTrashTalkView(bool canShow)
        {
                    PushToViewNoBlocking(
                RoomTrashTalk.BuildViewModel(canShow, () => roomData.GetAllPlayersName));
        }

		/// <summary>
		/// Falls back to the account name when the seat has no nickname.
		/// </summary>
		private string GetPlayerDisplayName(int seatType)
		{
			var playerInfoByTSeatType = roomData.getPlayerInfoByTSeatType((GameBase.TSeatType)seatType);
			return playerInfoByTSeatType.m_Nickname ?? playerInfoByTSeatType.m_Name;
		}
	}
}
