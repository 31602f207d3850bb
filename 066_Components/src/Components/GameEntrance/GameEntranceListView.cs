/*
 * Drives a game-entrance panel from successive view models: each update records the model, then
 * rebuilds a carousel of game logos, a paged list of servers for the top game and, while the multi
 * panel is expanded, a list of queued server selections. Clicks on logos, servers, page buttons
 * and selection entries do not change state here; they open hyperlink actions read from the model
 * data and publish click topics. Three model generations are kept because transitions compare the
 * current, last and earlier model, for example to detect a changed selection or an expansion
 * toggle. When the model hides the panel for queueing, it flies in newly added selections, shakes
 * the go button and then shrinks the panel, timing the shrink from the remaining fly time that the
 * add animation writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppIntegrated;
using Common;
using Components;
using Components.Audio;
using Components.DataCenter;
using Components.ServerEvent;
using Components.Topic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Zalnotia;
using Components.UI;
using Components.AnimationTool;
using GameBase;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Prop;
using Nornerio.ClojureTool;
using Home;
using ViewComponents.Async;
using ActionTopic = Components.Topic.ActionTopic;

namespace Components.GameEntrance
{
    /// <summary>
    /// Views are reused across updates, matched by game type or field id, so their tweens and
    /// positions carry over; logo views left unmatched are animated away and destroyed.
    /// </summary>
    public class GameEntranceListView : ModelingViewInTime<GameEntranceListViewModel>
    {
        const string TAG = "GameEntranceView";

        [SerializeField]
        Transform gameServerRoot;
        [SerializeField]
        GameServerView gameServerPrefab;

        [SerializeField]
        FlagView lastPage;
        [SerializeField]
        FlagView nextPage;
        [SerializeField]
        Transform gameServerSelectedEffect;

        [SerializeField]
        AudioClip audioMove;

        [SerializeField]
        float delayShowServers;

        /// <summary>
        /// Lead time before the end of the selection fly-in at which the go button starts shaking;
        /// the shake delay is the remaining fly time minus this, floored at zero.
        /// </summary>
        public float tPreShakeGoBtn;
        /// <summary>
        /// x and y are the punch strength of the go-button shake, z is its duration.
        /// </summary>
        public Vector3 cfgShakeGoBtn;
        /// <summary>
        /// Extra wait before shrinking when the hide follows a change in the selection list;
        /// otherwise the shrink waits only for the fly-in and the shake.
        /// </summary>
        public float tDelayHideIfQueue;

        /// <summary>
        /// Duration of the panel's grow on show and of its shrink on a queue-hide.
        /// </summary>
        public float tScaleHide;
        /// <summary>
        /// Duration of the scale tweens on each server's select and click areas when the multi
        /// panel opens or closes.
        /// </summary>
        public float tScaleServer;

        /// <summary>
        /// Scale targets for the server select and click areas while the multi panel is expanded;
        /// outside it they all go back to 1.
        /// </summary>
        public float scaleSelectedInMultiPanel;
        public Vector3 scaleSelectedClickInMultiPanel;
        public float scaleClickInMultiPanel;

        /// <summary>
        /// x is the delay and y the duration of fading in the not-selectable overlay on logos and
        /// the resort toggle.
        /// </summary>
        [SerializeField]
        Vector2 tShowCannotSelected;
        /// <summary>
        /// Same delay and duration pair, used when fading them out.
        /// </summary>
        [SerializeField]
        Vector2 tHideCannotSelected;

        [SerializeField]
        AudioClip audioShakeGameAndServer;
        [SerializeField]
        AudioClip audioSelectGame;
        [SerializeField]
        AudioClip audioSelectServer;
        [SerializeField]
        AudioClip audioSelectLockedServer;

        /// <summary>
        /// Servers shown per page; paging moves the first shown index by this many.
        /// </summary>
        [SerializeField]
        int gameServerCountPerPage = 5;

        [SerializeField]
        GameLogoListView gameLogoGameObjectView;
        /// <summary>
        /// Logo items laid out by the latest refresh; the next refresh reuses their views by game
        /// type or more-game flag, removing each match, and destroys whatever is left.
        /// </summary>
        public List<GameLogoListView.Item> _gameLogos = new List<GameLogoListView.Item>();

        [SerializeField]
        Toggle toggleResortGame;

        public FlagView vTopGameHelp;
        public Text tTopGameName;

        /// <summary>
        /// Model from two updates ago; together with _lastModel it tells whether the selection
        /// changed in this step or in the one before.
        /// </summary>
        GameEntranceListViewModel _llastModel;
        GameEntranceListViewModel _lastModel;
        GameEntranceListViewModel _model;


        /// <summary>
        /// The history is shifted before refreshing, so every refresh step can compare against the
        /// previous two models.
        /// </summary>
        protected override void UpdateModel(GameEntranceListViewModel model, ref float timeTaken)
        {
            _llastModel = _lastModel;
            _lastModel = _model;
            _model = model;
            RefreshView();
        }

        /// <summary>
        /// Shows the panel with a grow tween and a full refresh, or hides it, either at once or,
        /// when hidden for queueing right after being shown, after the fly-in, shake and shrink
        /// sequence.
        /// </summary>
        void RefreshView()
        {
            var systemTransform = gameObject.transform;
            System.Object anim0 = systemTransform;
            // Killing first matters: a pending shrink's kill callback deactivates the object, and
            // running it here, before SetActive(true), lets the show branch reactivate the panel
            // afterwards.
            DOTween.Kill(anim0, false);
            if (_model.IsShow)
            {
                gameObject.SetActive(true);
                systemTransform.DOScale(1, tScaleHide).SetEase(Ease.OutQuad).SetId(anim0);

                RefreshGameLogos();
                RefreshGameServers(0);

                RefreshMultiSelectionView();

                PlayAddSelectionAnim();
                
            }
            else
            {
                // The queue-hide sequence runs only on the step where the panel goes from shown to
                // hidden; every other hide just deactivates.
                if (_model.HideByQueueing && _lastModel.IsShow)
                {
                    // Close and clear stay hidden during the hide sequence;
                    // RefreshMultiSelectionView turns them back on the next time it rebuilds the
                    // expanded panel.
                    var panel = gameMultiSelectionView;
                    panel.btnClose.gameObject.SetActive(false);
                    panel.btnClear.gameObject.SetActive(false);


                    //如果是之前来到这个界面就是空的选择
                    if (_lastModel.SelectingMultiServers.Count == 0 || _llastModel.SelectingMultiServers.Count == 0)
                    {
                        panel.emptyTips.gameObject.SetActive(false);
                    }

                    // Compared element by element in order, so a reordering also counts as a
                    // change.
                    var hasMultiSelectChanged = !_model.SelectingMultiServers.SequenceEqual(_lastModel.SelectingMultiServers);
                    
                    // A selection added in the same step as the hide is still refreshed and flown
                    // in before shrinking; PlayAddSelectionAnim then sets _remainFlyTime, which is
                    // read just below, so this must run first.
                    if (hasMultiSelectChanged)
                    {
                        RefreshGameLogos();
                        RefreshGameServers(0);

                        RefreshMultiSelectionView();

                        PlayAddSelectionAnim();
                    }

                    // Also true when the selection changed on the previous step, so a hide that
                    // comes right after adding a server still waits tDelayHideIfQueue.
                    var isResortGameAction = hasMultiSelectChanged || !_lastModel.SelectingMultiServers.SequenceEqual(_llastModel.SelectingMultiServers);

                    // Time still left of the fly-in and logo pop; it is zero once the last punch
                    // has completed.
                    var arounds = _remainFlyTime;
                    var delay = isResortGameAction ? tDelayHideIfQueue : 0;
                    var shakeDuration = cfgShakeGoBtn.z;
                    // The shake starts tPreShakeGoBtn before the fly-in ends; e.g. 0.8 remaining
                    // and a 0.3 lead give a delay of 0.5.
                    var shakeDelay = Mathf.Max(0, arounds - tPreShakeGoBtn);
                    // Nine vibrations with 0.5 elasticity; the go label and disabled state are
                    // applied only when the shake actually starts playing.
                    panel.btnGo.transform.DOPunchScale(new Vector3(cfgShakeGoBtn.x, cfgShakeGoBtn.y, 0), shakeDuration, 9, 0.5f).SetDelay(shakeDelay).onPlay = () =>
                    {
                        panel.txtBtnGo.text = "开始匹配…";
                        panel.btnGo.interactable = false;
                    };
                    // The shrink starts at the later of fly-in end plus the queue delay and shake
                    // end; e.g. remaining 0.8, shake delay 0.5 and duration 0.4 give 0.8 + max(0,
                    // 0.1) = 0.9 without a queue delay, or 0.8 + 0.5 = 1.3 with a 0.5 queue delay.
                    // The kill callback also fires after normal completion, deactivating the
                    // panel.
                    systemTransform.DOScale(0f, tScaleHide).SetEase(Ease.InQuad).SetDelay(arounds + Mathf.Max(delay, shakeDelay + shakeDuration - arounds)).SetId(anim0).onKill = () =>
                    {
                        gameObject.SetActive(false);
                    };

                    
                }
                else
                {
                    gameObject.SetActive(false);
                }

            }
            
            
        }

        
        /// <summary>
        /// Builds the ordered logo items from the entrances, reuses or creates a view for each
        /// item, updates each view's flags and effects, destroys leftover views, moves the carousel
        /// to the top game and rebinds drag handling.
        /// </summary>
        void RefreshGameLogos()
        {
            var isExpandMultiPanel = _model.IsExpandMultiPanel;

            // A null entrance list is treated as empty, which yields no items.
            var entrances = _model.Entrances ?? Array.Empty<GameTypeData>();
            var gameCnt = entrances.Length;
            // Placeholder slots pad short lists so the first game sits at index 2: one game gets
            // two slots, two or three games get one, four or more get none.
            var placeHolderCnt = gameCnt switch { 1 => 2, 2 => 1, 3 => 1, _ => 0 };
            var hasMoreGame = _model.ShowMoreGameEntry;
            var items = new GameLogoListView.Item[placeHolderCnt + gameCnt];
            for (var i = 0; i < gameCnt; ++i)
            {
                var entrance = entrances[i];
                var entry = new GameLogoListView.Item { GameData = entrance };
                // Entrance 0 goes to slot 2, entrance 2 to slot 3, entrance 3 to slot 0, and the
                // rest keep their index; e.g. three games give [empty, g1, g0, g2], so the empty
                // leading slots match the placeholder count in every case.
                var idx = i switch { 0 => 2, 2 => 3, 3 => 0, _ => i };
                items[idx] = entry;
            }

            if (isExpandMultiPanel && _model.ResortMultiGame)
            {
                // Keeping only multi-selectable games also drops the placeholder slots, since they
                // are still null at this point.
                items = items.Where(d => d?.GameData?.CanMultiSelect ?? false).ToArray();
            }
            else
            {
                // Placeholders fill the leading slots left empty by the index mapping above.
                for (var i = 0; i < placeHolderCnt; ++i)
                {
                    items[i] = new GameLogoListView.Item { IsPlaceHolder = true };
                }
            }

            if (hasMoreGame)
            {
                // The more-game entry is always last, after any filtering.
                items = items.Append(new GameLogoListView.Item { IsMoreGame = true }).ToArray();
            }

            var isMove = false;
            
            var gameLogos = gameLogoGameObjectView;
            var gameLogoList = _gameLogos;
            var config = gameLogos.config;

            var topGameType = _model.TopGameType;

            // -1 when the top game is not among the items, for example after it was filtered out
            // as not multi-selectable.
            var topIdx = Array.FindIndex(items, d => d?.GameData?.GameType == topGameType);

            // The help action comes from the top game's server whose entrance type marks it as
            // help; the help button is hidden when no such action exists.
            var onHelp = topIdx < 0 ? null : items[topIdx].GameData.Servers?.FirstOrDefault(s => s.EntranceType == "help-entrance")?.ServerData?.Get(Clj.Keyword("field", "on-click"));

            vTopGameHelp.Show(onHelp != null).SetSingleListener(() =>
            {
                HyperlinkContext.OpenHyperlinks(onHelp);
            });

            tTopGameName.text = global::Configs.GetGameConfig(GameSigns.GetGameSign(topGameType))?.ShortGameName ?? "";

            for (var i = 0; i < items.Length; i++)
            {
                var item = items[i];
                
                // Placeholders get no view, but their slot still counts in the index list handed
                // to the carousel.
                if (item.IsPlaceHolder)
                    continue;

                if (item.IsMoreGame)
                {
                    // The previous more-game view and its position index are reused, and the old
                    // entry is removed so it is not destroyed below.
                    var removeIdx = gameLogoList.FindIndex(it => it.IsMoreGame);
                    if (removeIdx >= 0)
                    {
                        item.MoreGame = gameLogoList[removeIdx].MoreGame;
                        item.PosIdx = gameLogoList[removeIdx].PosIdx;
                        gameLogoList.RemoveAt(removeIdx);
                    }
                    else
                    {
                        item.MoreGame = Instantiate(gameLogos.moreGameEntryPrefab, config.ItemRoot);
                    }
                    
                    item.MoreGame.Show(true).SetSingleListener(() =>
                    {
                        _model.OnSelectMoreGame?.Invoke(true);
                    });
                    continue;
                }
                
                var gameData = item.GameData;
                var gameType = gameData.GameType;
                // Matching by game type lets a reordered entrance keep its view and its last
                // carousel position.
                var remove = gameLogoList.FindIndex(it => gameType == it.GameData?.GameType);

                GameLogoItemView gameLogo;
                if (remove >= 0)
                {
                    gameLogo = gameLogoList[remove].GameLogo;
                    item.PosIdx = gameLogoList[remove].PosIdx;
                    gameLogoList.RemoveAt(remove);
                }
                else
                {
                    // A new logo gets a model appearance built from the game type name, parented
                    // under its prop root; the mesh is kept so its material can be swapped below.
                    gameLogo = Instantiate(config.ItemPrefab, config.ItemRoot);
                    var appearance = gameLogo.config.CreateAppearance(new PropertyAppearance { Body = gameType.ToString() });
                    appearance.transform.SetParent(gameLogo.propRoot, false);
                    gameLogo.propMesh = appearance.GetComponentInChildren<MeshRenderer>();
                }

                item.GameLogo = gameLogo;
                gameLogo.propRoot.localScale = Vector3.one * config.PropScale;
                gameLogo.propRoot.gameObject.SetActive(true);
                gameLogo.vGame.Show(true).SetSingleListener(() =>
                {
                    OnClickGame(gameData);
                    App.audioPlayer.PlayOneShot(audioSelectGame);
                    GAImportHome.ClickEntranceGame(App.database.isInHome, gameType);
                });

                if (isMove && topIdx == i)
                {
                    gameLogo.animator.SetTrigger(AnimatorHash.Show);
                }

                var canMultiSelect = gameData.CanMultiSelect;
                // Selection overlays appear only while the multi panel is expanded.
                var showCanSelected = isExpandMultiPanel & canMultiSelect;

                var showCannotSelected = isExpandMultiPanel && !canMultiSelect;
                // A logo counts as selected when any of its servers' field ids is in the current
                // selection.
                var selected = isExpandMultiPanel && (gameData.Servers?.Any(s => _model.SelectingMultiServers?.Any(id => s.FieldId == id) ?? false) ?? false);

                // Multi-selectable games always use the multi material, single-select games the
                // single one.
                gameLogo.propMesh.material = canMultiSelect ? config.matMulti : config.matSingle;

                gameLogo.canSelected.SetActive(showCanSelected);
                var canvasGroup = gameLogo.canNotSelected;
                var alpha = showCannotSelected ? 1 : 0;
                canvasGroup.DOKill();
                // When resorting has just been switched off, the overlay snaps straight to its
                // alpha; every other transition fades with the configured delay and duration.
                if (!_model.ResortMultiGame && _lastModel.ResortMultiGame)
                {
                    canvasGroup.alpha = alpha;
                }
                else
                {
                    canvasGroup.DOFade(alpha, showCannotSelected ? tShowCannotSelected.y : tHideCannotSelected.y).SetDelay(showCannotSelected ? tShowCannotSelected.x : tHideCannotSelected.x).SetId(canvasGroup);
                }

                gameLogo.goSelected.SetActive(selected);
                gameLogo.canSelectedFlag.SetActive(selected);

                // The top marker shows only while the server list is expanded, and the active
                // effect below only while it is collapsed and the model flags the game as
                // on-going.
                item.GameLogo.goAsTopEffect.SetActive(_model.IsExpandServer && gameType == _model.TopGameType);

                var showActiveEffect = !_model.IsExpandServer && gameData.ModelData.Get(Clj.Keyword("on-going?")).CastBool();
                gameLogo.goActiveEffect.SetActive(showActiveEffect);

                var onGoCnt = gameData.ModelData.Get(Clj.Keyword("on-go-cnt")).CastInt();
                // Count indicators need more than one on-going entry overall, the active effect
                // and a positive count; the first onGoCnt are lit, e.g. a count of 2 lights
                // indicators 0 and 1.
                var showCnt = _model.OnGoing.Count > 1 & showActiveEffect && onGoCnt > 0;
                gameLogo.OnGo.ForEach((go, i) =>
                {
                    go.SetActive(showCnt && i < onGoCnt);
                });

                if (FeatureConfig.IsInEditor)
                    gameLogo.name = $"{gameData.GameType}-{i}";
            }

            //multi switch
            var toggle = toggleResortGame;
            // The resort toggle is only enabled when the multi panel is expanded and at least one
            // entrance cannot be multi-selected, since only then does resorting filter anything.
            var enableToggle = isExpandMultiPanel && _model.Entrances.Any(e => !e.CanMultiSelect);
            
            var canvasGroup1 = toggle.GetComponent<CanvasGroup>();

            // With a canvas group the toggle stays active and fades in or out; without one it is
            // switched on or off directly.
            if (canvasGroup1 != null)
            {
                canvasGroup1.DOKill();
                toggle.gameObject.SetActive(true);
                canvasGroup1.DOFade(enableToggle ? 1 : 0, enableToggle ? tShowCannotSelected.y : tHideCannotSelected.y).SetDelay(enableToggle ? tShowCannotSelected.x : tHideCannotSelected.x).SetId(canvasGroup1);
            }
            else
            {
                toggle.gameObject.SetActive(enableToggle);
            }

            

            // Listeners are removed before setting isOn so that syncing to the model does not fire
            // OnClickOnlyGlobal; the handler is added back afterwards.
            toggle.onValueChanged.RemoveAllListeners();
            toggle.isOn = _model.ResortMultiGame;
            toggle.onValueChanged.AddListener(OnClickOnlyGlobal);



            //remove un need gameLogo
            _gameLogos = items.ToList();
            // gameLogoList still refers to the old list, which now holds only entries that no item
            // reused; each is shrunk to a zero transform and then destroyed, or destroyed at once
            // when it has no transform.
            foreach (var item in gameLogoList)
            {
                var target = item.Transform;
                if (target != null)
                {
                    new TransformAnimationConfig().DoLocalTransform(target, new TransformConfig(Vector3.zero, Vector3.zero, Vector3.zero), config.tMoveOneGame)
                        .SetEase(Ease.InQuad).onComplete = () => { item.Destroy(); };
                }
                else
                {
                    item.Destroy();
                }
            }

            // The carousel snaps to the top game on the first show and animates a one-step move
            // otherwise.
            gameLogos.MoveTopTo(_gameLogos, topIdx, _lastModel.IsShow ? config.tMoveOneGame : 0);
            config.UiDragCapture.DragEvent.RemoveAllListeners();
            // The handler captures this refresh's items and topIdx and is rebound on every
            // refresh, so it works from the current layout.
            config.UiDragCapture.DragEvent.AddListener(e =>
            {
                // A quick release jumps a page against the drag direction; otherwise the offset
                // follows the drag distance. E.g. with topIdx 2 and a page of 3, a quick left
                // flick (negative x) gives 5 before clamping.
                var idxDelta = e.Type == DragType.Stop && e.DragTime < config.tQuickDragToNextPage
                    ? -Mathf.Sign(e.DragDelta.x) * config.gameCntToNextPage
                    : e.DragDelta.x * config.DragScale;
                // The clamp allows 0.2 of overscroll at both ends and keeps the more-game entry
                // out of range; after rounding, the result lands on a real index.
                var newIdx = Mathf.Clamp(topIdx + idxDelta, -0.2f, items.Length - 1 - (hasMoreGame ? 1 : 0) + 0.2f);
                switch (e.Type)
                {
                    case DragType.Draging:
                        // While dragging, the carousel follows the finger with no tween.
                        gameLogos.MoveTopTo(_gameLogos, newIdx, 0f);
                        break;
                    case DragType.Stop:
                    {
                        var idx = (int)Mathf.Round(newIdx);
                        var item = items[idx];
                        var needMove = true;
                        if (item.IsPlaceHolder)
                        {
                            // A placeholder steps one slot toward the top game; e.g. with [empty,
                            // g1, g0, g2] and the top at 2, landing on 0 selects g1.
                            idx = idx > topIdx ? idx - 1 : idx < topIdx ? idx + 1 : topIdx;
                            item = items[idx];
                        }

                        if (item.IsMoreGame)
                        {
                            _model.OnSelectMoreGame?.Invoke(false);
                        }
                        else
                        {
                            // Choosing a game skips the snap back to the current top index below.
                            OnClickGame(item.GameData);
                            needMove = false;
                        }

                        if (needMove)
                        {
                            // Otherwise the carousel snaps back to the current top game.
                            gameLogos.MoveTopTo(_gameLogos, topIdx, 0f);
                        }

                        App.audioPlayer.PlayOneShot(audioMove);
                        break;
                    }
                }
            });

            if (isMove)
            {
                App.audioPlayer.PlayOneShot(audioShakeGameAndServer);
            }
        }
        /// <summary>
        /// Opens the game's own click action and publishes a game-entry click topic tagged with the
        /// game type.
        /// </summary>
        static void OnClickGame(GameTypeData gameData)
        {
            var onClick = gameData.ModelData.Get(Clj.Keyword("on-click"));
            HyperlinkContext.OpenHyperlinks(onClick);
            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickGameEntryGame, gameData.GameType.ToString()));
        }

        /// <summary>
        /// Shows one page of the top game's servers, starting from the stored first index moved by
        /// pageDelta pages; 0 keeps the current page unless the top game changed.
        /// </summary>
        void RefreshGameServers(int pageDelta)
        {
            var showServerList = _model.IsExpandServer;

            var root = gameServerRoot.gameObject;
            // Kills any pending delayed show from an earlier call, which uses the root as its id.
            DOTween.Kill(root, false);

            if (!showServerList)
            {
                root.SetActive(false);
                return;
            }
            var isExpandMultiPanel = _model.IsExpandMultiPanel;

            // Opening or closing the list, or switching games when the multi panel was not
            // expanded both before and now, hides the list and shows it after delayShowServers;
            // switching games while the multi panel stays expanded shows it at once.
            if (_model.IsExpandServer != _lastModel.IsExpandServer || (_model.TopGameType != _lastModel.TopGameType && (!isExpandMultiPanel || !_lastModel.IsExpandMultiPanel)))
            {
                root.SetActive(false);
                DOTween.Sequence().SetId(root).AppendInterval(delayShowServers).AppendCallback(() =>
                {
                    root.SetActive(true);
                });
            }
            else
            {
                root.SetActive(true);
            }

            var top = _model.TopGameType;

            var entrance = _model.Entrances.FirstOrDefault(e => e.GameType == top);

            // With no entrance or no servers for the top game, the root keeps the state set above
            // and no server views are rebound.
            if (entrance?.Servers == null)
                return;

            // Help entrances are not listed as servers.
            var servers = entrance.Servers.Where(s => s.EntranceType != "help-entrance").ToList();

            var idx = _currentFirstServerIndex;
            // Switching the top game without paging resets to the first page.
            if (pageDelta == 0 && entrance.GameType != _lastModel.TopGameType)
            {
                idx = -1;
            }

            if (idx < 0)
            {
                idx = 0;
            }


            var pageServerCnt = gameServerCountPerPage;

            idx += pageDelta * pageServerCnt;

            // With an empty room list the clamp gives 0. In that case showServerCnt is 0, so
            // nothing is shown.
            idx = Mathf.Clamp(idx, 0, Math.Max(0, servers.Count - 1));
            // Stored so the page buttons and the next refresh continue from here; e.g. 12 servers
            // with 5 per page at index 5, a next click gives 10.
            _currentFirstServerIndex = idx;

            // The last page may be short; e.g. 12 servers from index 10 shows 2.
            var showServerCnt = Math.Min(gameServerCountPerPage, servers.Count - _currentFirstServerIndex);

            // Outside the multi panel, a single-select game highlights the shown server with the
            // newest last-queue time.
            var needHighlight = !isExpandMultiPanel && !entrance.CanMultiSelect;
            GameServerView highlightServer = null;
            long newestTime = -1;

            var panelChanged = true;

            // Slot i shows server i plus the first index; the pool is sized to showServerCnt, and
            // CreateGameServerView supplies the views.
            _serverList.Update((v, i) =>
            {
                var j = i + _currentFirstServerIndex;
                var data = servers[j];
                // Same as a containment test on the selection.
                var isSelected = _model.SelectingMultiServers.FindIndex(id => data.FieldId == id) + 1 >= 1;
                var transform = v.transform;
                // Any running tween on the reused view is stopped and its scale reset before it is
                // rebound.
                transform.DOKill(false);
                transform.localScale = Vector3.one;
                // The data this view showed before, used below to close the detail panel when the
                // detail changes.
                var lastData = v.Data;
                v.Data = data;
                var modelData = data.ModelData;
                var serverData = data.ServerData;
                var serverName = DataConverter.GetFieldEntranceName(serverData);
                v.textName.text = serverName;
                v.imgNameBg.gameObject.SetActive(!string.IsNullOrEmpty(serverName));
                // Shows the entrance sub-name when there is one, otherwise the bet count.
                v.textBet.text = serverData.Get(Clj.Keyword("field", "entrance-sub-name")).CastString() ??
                                 DataConverter.GetFieldBetCount(serverData).ToString();
                v.imagePersonCount.fillAmount = GameBaseFuncs.GetMapUserCount(DataConverter.GetFieldPlayerMax(serverData), DataConverter.GetFieldPlayerCount(serverData));
                v.buttonPersonCount.onClick.RemoveAllListeners();
                v.buttonPersonCount.onClick.AddListener(() =>
                {
                    OnClickGameServer(data, false);
                });

                v.canMultiSelect.SetActive(data.CanMultiSelect);

                // The multi-select button is rebound only for servers that can be multi-selected.
                if (data.CanMultiSelect)
                {
                    v.buttonMultiSelect.onClick.RemoveAllListeners();
                    v.buttonMultiSelect.onClick.AddListener(() =>
                    {
                        OnClickGameServer(data, true);
                    });
                }

                v.isSelected.gameObject.SetActive(isExpandMultiPanel & isSelected);
                v.isSelectedFlag.gameObject.SetActive(isExpandMultiPanel & isSelected);
                // The unselected marker depends only on multi-selectability and selection, not on
                // whether the panel is expanded.
                v.isUnselected.gameObject.SetActive(data.CanMultiSelect && !isSelected);

                v.goCanMultiSelectBg.SetActive(data.CanMultiSelect && !isExpandMultiPanel);




                //样式
                var style = serverData.Get(Clj.Keyword("field", "style"))?.CastKeyword()?.Name;
                // A missing or unmatched style falls back to frame 0, since FindIndex's -1 is
                // floored to 0; exactly one frame stays active.
                var styleIdx = Mathf.Max(0, style == null ? 0 : Array.FindIndex(v.frames, f => f.name == style));
                v.frames.ForEach((f, fi) =>
                {
                    f.SetActive(fi == styleIdx);
                });


                //跑马灯
                var detail = serverData.Get(Clj.Keyword("field", "detail"));
                // Shown only when the server has a detail entry, labelled by its name; a click
                // toggles an inline panel when a detail text exists, otherwise it opens the
                // detail's click action.
                v.detailBtn
                    .Show(detail != null)
                    .Show(detail.Get(Clj.Keyword("name")).CastString(), false)
                    .SetSingleListener(() =>
                    {
                        var text = detail.Get(Clj.Keyword("detail")) as String;
                        if (text != null)
                        {
                            v.detailPanel.Show(!v.detailPanel.gameObject.activeSelf).Show(text).SetSingleListener(() =>
                            {
                                v.detailPanel.Show(false);
                            });
                            return;
                        }

                        HyperlinkContext.OpenHyperlinks(detail.Get(Clj.Keyword("on-click")));
                    });
                // An open detail panel is closed when the view is rebound to data whose detail
                // differs, so another server's text does not stay on screen.
                if (lastData?.ServerData?.Get(Clj.Keyword("field", "detail")) != detail)
                {
                    v.detailPanel.Show(false);
                }


                if (needHighlight)
                {
                    var modifiedTime = modelData.Get(Clj.Keyword("last-queue-time")).CastLong();
                    // The strict comparison keeps the first view on ties, and starting from -1
                    // lets a time of zero win.
                    if (newestTime < modifiedTime)
                    {
                        newestTime = modifiedTime;
                        highlightServer = v;
                    }
                }



                // Scales the select and click areas toward the multi-panel sizes, or back to 1,
                // over tScaleServer.
                if (panelChanged)
                {
                    var selectedScale = isExpandMultiPanel ? scaleSelectedInMultiPanel : 1;
                    var clickScale = isExpandMultiPanel ? scaleSelectedClickInMultiPanel : Vector3.one;
                    var clickBgScale = isExpandMultiPanel ? scaleClickInMultiPanel : 1;

                    v.rootSelectArea.DOKill();
                    v.rootSelectClickArea.DOKill();
                    v.rootClickArea.DOKill();

                    v.rootSelectArea.DOScale(selectedScale, tScaleServer).SetId(v.rootSelectArea);
                    v.rootSelectClickArea.DOScale(clickScale, tScaleServer).SetId(v.rootSelectClickArea);
                    v.rootClickArea.DOScale(clickBgScale, tScaleServer).SetId(v.rootClickArea);
                }
            }, showServerCnt, CreateGameServerView);

            // A null view clears the highlight.
            ShowGameServerSelected(highlightServer);

            // The page buttons call this method again with a delta of -1 or 1 and report the
            // direction.
            lastPage.Show(_currentFirstServerIndex > 0).SetSingleListener(() =>
            {
                App.audioPlayer.PlayOneShot(audioSelectGame);
                RefreshGameServers(-1);
                ActionTopic.ClickIdExtensions.Report(ActionTopic.ClickId.ClickGameEntryFieldPage, new Tuple<Edn, Edn>(Edn.Kw("page","type"),Edn.Kw(null, "prev")));
            });
            // More pages exist when the shown range ends before the last server.
            var hasMore = _currentFirstServerIndex + showServerCnt < servers.Count;
            nextPage.Show(hasMore).SetSingleListener(() =>
            {
                App.audioPlayer.PlayOneShot(audioSelectGame);
                RefreshGameServers(1);
                ActionTopic.ClickIdExtensions.Report(ActionTopic.ClickId.ClickGameEntryFieldPage, new Tuple<Edn, Edn>(Edn.Kw("page","type"),Edn.Kw(null, "next")));
            });
        }

        GameServerView CreateGameServerView()
        {
            return Instantiate(gameServerPrefab, gameServerRoot);
        }

        /// <summary>
        /// Decides between toggling a multi selection and a plain server click, checking the wuxing
        /// requirement first.
        /// </summary>
        void OnClickGameServer(GameServerData server, bool isMultiSelect)
        {
            // Unselect when the server is already in the selection, select otherwise.
            var clickId = _model.SelectingMultiServers.Contains(server.FieldId)
                ? ActionTopic.ClickId.ClickGameEntryFieldUnselect
                : ActionTopic.ClickId.ClickGameEntryFieldSelect;

            // The wuxing check covers plain clicks and adding a selection but not removing one, so
            // a locked server can still be unselected.
            if (!isMultiSelect || clickId == ActionTopic.ClickId.ClickGameEntryFieldSelect)
            {
                if (server?.IsWuxingNotEnough?.Invoke() is true)
                {
                    HyperlinkContext.OpenHyperlinks(server.ModelData.Get(Clj.Keyword("on-no-wuxing")));
                    Report(ActionTopic.ClickId.ClickGameEntryFieldWuxingLimit, server);
                    return;
                }
            }

            // Multi-select opens the model's on-select or on-unselect action; this method does not
            // edit the selection list itself.
            if (isMultiSelect)
            {
                App.audioPlayer.PlayOneShot(audioSelectGame);
                HyperlinkContext.OpenHyperlinks(server.ModelData.Get(Clj.Keyword(clickId == ActionTopic.ClickId.ClickGameEntryFieldSelect ? "on-select" : "on-unselect")));
                Report(clickId, server);
                return;
            }
            
            App.audioPlayer.PlayOneShot(audioSelectServer);
            // A plain click prefers the server field's own click action and falls back to the
            // model's.
            HyperlinkContext.OpenHyperlinks(server.ServerData.Get(Clj.Keyword("field", "on-click")) ?? server.ModelData.Get(Clj.Keyword("on-click")));
            Report(ActionTopic.ClickId.ClickGameEntryField, server);
            GAImportHome.ClickEntranceServer(App.database.isInHome,
                DataConverter.GetFieldGameType(server.ServerData).ToServerGameType(),
                DataConverter.GetFieldBetCount(server.ServerData));
        }

        /// <summary>
        /// Publishes a click topic identified by the field id, or by "gameType-name" when the field
        /// has no id.
        /// </summary>
        void Report(ActionTopic.ClickId clickId, GameServerData data)
        {
            var serverId = DataConverter.GetFieldId(data.ServerData) ?? $"{DataConverter.GetFieldGameType(data.ServerData)}-{DataConverter.GetFieldName(data.ServerData)}";
            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, clickId, serverId));
        }

        /// <summary>
        /// Moves the single highlight effect under the chosen server, or parks it hidden under this
        /// panel.
        /// </summary>
        void ShowGameServerSelected(GameServerView view)
        {
            if (view == null)
            {
                gameServerSelectedEffect.SetParent(transform, false);
                gameServerSelectedEffect.gameObject.SetActive(false);
                return;
            }

            gameServerSelectedEffect.SetParent(view.SelectedRoot, false);
            // Deactivating before activating restarts the effect's enable-time behaviour even when
            // it was already active.
            gameServerSelectedEffect.gameObject.SetActive(false);
            gameServerSelectedEffect.gameObject.SetActive(true);
        }



        #region MultiSelect

        [SerializeField]
        GameMultiSelectionView gameMultiSelectionView;
        [SerializeField]
        UnityEngine.U2D.SpriteAtlas atlasGameLogo;

        [Multiline]
        [SerializeField]
        string txtBtnGo;
        [Multiline]
        [SerializeField]
        string bannerIfNotMulti;
        [Multiline]
        [SerializeField]
        string bannerIfIsMult;
        [Multiline]
        [SerializeField]
        string tipsIfOne;
        [Multiline]
        [SerializeField]
        string tipsIfMany;
        [Multiline]
        [SerializeField]
        string tipsIfNoTopGame;
        [Multiline]
        public string innerTipsIfEmpty;
        [Multiline]
        public string innerTipsIfOne;

        /// <summary>
        /// Pooled server views for the shown page; PlayAddSelectionAnim looks up its fly-in sources
        /// here.
        /// </summary>
        readonly ListView<GameServerView> _serverList = new ListView<GameServerView>();
        /// <summary>
        /// Pooled entries for the selection list, one per selected id, in selection order.
        /// </summary>
        readonly ListView<GameSelectionView> _selectionViewList = new ListView<GameSelectionView>();
        /// <summary>
        /// First server index of the shown page; -1 before any page has been shown, and treated as
        /// 0.
        /// </summary>
        int _currentFirstServerIndex = -1;


        /// <summary>
        /// Scales the selection panel open or closed and, while it is expanded, rebuilds the
        /// selection entries, tips, labels and button handlers; it is async so it can wait a frame
        /// before scrolling.
        /// </summary>
        async void RefreshMultiSelectionView()
        {
            var isExpand = _model.IsExpandServer;
            var isExpandMultiPanel = _model.IsExpandMultiPanel;
            // tPopSelectionFrom is the collapsed scale; collapsing takes half the open duration.
            var tToScale = isExpandMultiPanel ? Vector3.one : tPopSelectionFrom;

            var view = gameMultiSelectionView;
            var viewTrans = view.transform;
            if (!isExpand)
            {
                // When the server list is hidden, the scale is set directly with no tween.
                viewTrans.localScale = tToScale;
                return;
            }

            var duration = isExpandMultiPanel ? tPopSelection : tPopSelection / 2;
            viewTrans.DOKill(false);
            viewTrans.DOScale(tToScale, duration).SetId(viewTrans);

            if (!isExpandMultiPanel)
            {
                return;
            }

            var selecting = _model.SelectingMultiServers ?? new List<string>();
            var selectingCnt = selecting.Count;

            var isTopGameContains = false;
            var topGameType = _model.TopGameType;
            ServerGameType? firstGameType = null;

            // Called for each selection index by _selectionViewList.Update; it also records
            // whether the top game is selected and which game comes first, so the texts below must
            // be built after that Update.
            void Refresh(GameSelectionView v, int i)
            {
                var id = selecting[i];
                // Looks the id up across all entrances' servers; when nothing matches, the entry
                // gets no logo or name.
                var server = _model.Entrances?.SelectMany(e => e.Servers ?? Enumerable.Empty<GameServerData>()).FirstOrDefault(s => s?.FieldId == id);
                if (topGameType == server?.GameType)
                {
                    isTopGameContains = true;
                }
                if (i == 0)
                {
                    firstGameType = server?.GameType;
                }
                
                var serverData = server?.ServerData;

                v.Data = server;

                v.contentRoot.SetActive(true);
                // The priority shown is one-based.
                v.snPriority.SetNumber(i + 1);
                
                v.imageGameLogo.sprite = atlasGameLogo.GetSprite(serverData is null ? null : ExtendServerGameType.ToServerGameType(DataConverter.GetFieldGameType(serverData)).ToGameSign());
                v.textName.text = serverData is not null ? DataConverter.GetFieldEntranceName(serverData) : null;

                void OnClickDelete()
                {
                    HyperlinkContext.OpenHyperlinks(server?.ModelData.Get(Clj.Keyword("on-delete")));
                    // Deleting both opens the server's on-delete action and calls the model's
                    // delete function with the field id.
                    _model.CljModel.Get(AppInfo.KeyOnDeleteSelection1)?.CastFunc()?.Invoke(serverData.Get(Clj.Keyword("field", "id")));
                    Report(ActionTopic.ClickId.ClickGameEntryFieldDelete, server);
                }

                void OnClickUnlock()
                {
                    HyperlinkContext.OpenHyperlinks(server?.ModelData.Get(Clj.Keyword("on-no-wuxing")));
                    Report(ActionTopic.ClickId.ClickGameEntryFieldWuxingLimit, server);
                }

                v.btnClose.onClick.RemoveAllListeners();
                v.btnClose.onClick.AddListener(OnClickDelete);

                var isLock = server?.IsWuxingNotEnough?.Invoke() ?? false;
                v.goDark.SetActive(isLock);
                v.goInvalidWuxing.SetActive(isLock);
                v.btnInvalidWuxing.onClick.RemoveAllListeners();
                v.btnInvalidWuxing.onClick.AddListener(OnClickUnlock);

                v.btnMain.onClick.RemoveAllListeners();
                // The main button opens the unlock action when the server lacks wuxing and deletes
                // it otherwise.
                v.btnMain.onClick.AddListener(isLock ? OnClickUnlock : OnClickDelete);
            }

            GameSelectionView CreateRay()
            {
                return Instantiate(view.prefabSelectionView, view.rootSelectionView);
            }

            _selectionViewList.Update(Refresh, selectingCnt, CreateRay);

            // When the selection grew, wait for the end of the frame so the layout includes the
            // new entry, then scroll to the bottom; the rest of the method then runs a frame
            // later. A null last selection makes the comparison false.
            if (selectingCnt > _lastModel.SelectingMultiServers?.Count)
            {
                await new WaitForEndOfFrame();
                view.srSelection.verticalNormalizedPosition = 0;
            }


            var selectingInter = selectingCnt == 0;
            var isSelectingOne = selectingCnt == 1;
            var isSelectingMulti = selectingCnt > 1;
            // The missing-top-game tip is used only when a top game is set and no selection
            // belongs to it.
            var showTipIfNoTopGame = !isTopGameContains && topGameType != default(ServerGameType);

            // An empty selection gets no tip; otherwise the missing-top-game tip takes priority,
            // then the one or many tip.
            var tipsInner = selectingInter ? "" : showTipIfNoTopGame ? string.Format(tipsIfNoTopGame, topGameType.ToFriendlyName()) : selectingCnt <= 1 ? tipsIfOne : tipsIfMany;
            // The go label is formatted from the start word, the first selection's game name and a
            // suffix added only when several are selected.
            var txtGo = selectingInter ? "开始" : string.Format(txtBtnGo, "开始", firstGameType?.ToFriendlyName() ?? "", isSelectingMulti ? "等玩法" : "");
            var banner = isSelectingMulti ? bannerIfIsMult : bannerIfNotMulti;

            // Go is disabled while nothing is selected.
            view.btnGo.interactable = !selectingInter;
            view.goGoIcon.SetActive(isSelectingMulti);
            view.goOnGoing.SetActive(false);
            view.txtBtnGo.text = txtGo;
            view.textTips.text = tipsInner;
            view.txtBanner.text = banner;
            view.subTips.gameObject.SetActive(!showTipIfNoTopGame && isSelectingOne);
            view.emptyTips.text = selectingInter ? innerTipsIfEmpty : isSelectingOne ? innerTipsIfOne : "";

            // Re-shows close and clear, which the queue-hide path in RefreshView turns off.
            view.btnClose.gameObject.SetActive(true);
            view.btnClear.gameObject.SetActive(true);
            view.btnGo.onClick.RemoveAllListeners();
            view.btnGo.onClick.AddListener(OnFireSelection);
            view.btnClose.onClick.RemoveAllListeners();
            view.btnClose.onClick.AddListener(OnHideSelection);
            view.btnClear.onClick.RemoveAllListeners();
            view.btnClear.onClick.AddListener(OnClearSelection);
        }

        /// <summary>
        /// Opens the model's fire-selection action and reports the go click.
        /// </summary>
        void OnFireSelection()
        {
            HyperlinkContext.OpenHyperlinks(_model.CljModel.Get(Clj.Keyword("on-fire-selection")));
            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickGameEntryGo));
        }

        void OnHideSelection()
        {
            HyperlinkContext.OpenHyperlinks(_model.CljModel.Get(Clj.Keyword("on-hide-selection")));
        }

        void OnClearSelection()
        {
            HyperlinkContext.OpenHyperlinks(_model.CljModel.Get(Clj.Keyword("on-clear-selection")));
        }

        /// <summary>
        /// The toggle value is not used; the model's only-global action is opened either way.
        /// </summary>
        void OnClickOnlyGlobal(bool value)
        {
            HyperlinkContext.OpenHyperlinks(_model.CljModel.Get(Clj.Keyword("on-only-global")));
            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickGameEntryOnlyMulti));
        }

        /// <summary>
        /// Open duration of the selection panel; closing uses half of it.
        /// </summary>
        [SerializeField]
        float tPopSelection;
        [SerializeField]
        Vector3 tPopSelectionFrom;
        /// <summary>
        /// Minimum flight time for a newly added selection.
        /// </summary>
        [SerializeField]
        float tAddSelection;
        /// <summary>
        /// Seconds of flight per world unit of distance.
        /// </summary>
        [SerializeField]
        float speedAddSelection;
        [SerializeField]
        Ease easeAddSelection;
        [SerializeField]
        float tPopLogo;
        /// <summary>
        /// Starting scale of the logo pop after landing.
        /// </summary>
        [SerializeField]
        Vector3 vPopLogoFrom;
        [SerializeField]
        Ease easePopLogo;

        [SerializeField]
        Vector3 vPunchSelection;
        /// <summary>
        /// x is the punch vibrato and y its elasticity.
        /// </summary>
        [SerializeField]
        Vector2 vPunchCfg;
        /// <summary>
        /// x is the delay and y the duration of the server name fade-in.
        /// </summary>
        [SerializeField]
        Vector2 tFadeName;

        /// <summary>
        /// Time left until the current fly-in and logo pop end; set when a flight starts, cut to
        /// tPopLogo when it ends and zeroed when the punch completes; RefreshView reads it to time
        /// the queue-hide.
        /// </summary>
        float _remainFlyTime;

        /// <summary>
        /// Flies a copy of each newly selected server from its page slot to its entry in the
        /// selection list, then pops the entry's logo.
        /// </summary>
        void PlayAddSelectionAnim()
        {
            if (!_model.IsExpandMultiPanel)
            {
                return;
            }

            // Ids in the current selection but not in the last one; each Remove drops one
            // occurrence per old id.
            var serverList = new List<string>(_model.SelectingMultiServers);
            foreach (var id in _lastModel.SelectingMultiServers ?? new List<string>())
            {
                serverList.Remove(id);
            }

            foreach (var id in serverList)
            {
                var server = _serverList.list.Find(v => v.Data.FieldId == id);
                var targetItem = _selectionViewList.list.Find(v => v.Data.FieldId == id);
                // Skipped when the server is not on the shown page or has no selection entry.
                if (server == null || targetItem == null)
                    continue;

                // Kills an earlier flight to the same entry, whose kill callback destroys its copy
                // and shows the entry.
                targetItem.DOKill();
                
                // The copy keeps its world position under this panel, so it can fly across both
                // lists.
                var tempServer = Instantiate(server.ServerCloneRoot, transform, true);
                var from = tempServer.transform.position;

                targetItem.contentRoot.SetActive(false);
                server.textName.color = server.textName.color.WithNewAlpha(0);
                server.textName.DOFade(1, tFadeName.y).SetDelay(tFadeName.x);

                // The duration grows with distance but never drops below tAddSelection; e.g. 0.002
                // per unit over 600 units gives 1.2.
                var duration = speedAddSelection * (targetItem.textName.transform.position - from).magnitude;
                duration = Mathf.Max(duration, tAddSelection);

                // With several new ids, the last one's time is kept.
                _remainFlyTime = duration + tPopLogo;

                DOTween.To(t =>
                {
                    // The target is read on every step, so the flight follows the entry if the
                    // list scrolls.
                    var to = targetItem.textName.transform.position;

                    tempServer.transform.position = from + (to - from) * t;
                }, 0, 1, duration).SetEase(easeAddSelection).SetId(targetItem).onKill = () =>
                {
                    // Runs on completion or an early kill, so the copy is always destroyed and the
                    // entry always revealed.
                    _remainFlyTime = tPopLogo;
                    Destroy(tempServer);
                    targetItem.contentRoot.SetActive(true);
                    targetItem.imageGameLogo.transform.localScale = vPopLogoFrom;
                    targetItem.imageGameLogo.transform.DOScale(1, tPopLogo).SetEase(easePopLogo);
                    targetItem.transform.localScale = Vector3.one;
                    targetItem.transform.DOPunchScale(vPunchSelection, tPopLogo, (int)vPunchCfg.x, vPunchCfg.y).onComplete = () => { _remainFlyTime = 0; };
                };
            }
        }

        #endregion
    }
}
