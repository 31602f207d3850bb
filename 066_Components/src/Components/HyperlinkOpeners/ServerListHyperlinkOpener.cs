/*
 * Holds server-list hyperlinks back while a DelayEvent has turned delaying on, then publishes them
 * to the view-model bus. Only the latest waiting open is kept. Opening again while delaying
 * cancels the earlier wait, and that earlier call returns null.
 */
using Components.Topic;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern;
using UnityEngine;
using System.Threading.Tasks;
using System;
using Nornerio.Bamboo.Utils;
using UniRx;

namespace Components.HyperlinkOpeners
{
public class ServerListHyperlink : IHyperlink
{
    /// <summary>
    /// 游戏类型
    /// </summary>
    [CommField("game/type", default, PullGroup.Basic)]
    public ServerGameType GameType;
}

public class ServerListLinkOpener : AHyperlinkOpener<ServerListHyperlink>, IDisposable
{
    public class DelayEvent
    {
        public bool EnableDelay;
    }
    
    private readonly CompositeDisposable _disposables;
    private readonly PubSub _viewModels;
    private TaskCompletionSource<Unit> _delayTaskSource;
    private bool _needDelay;
    
    public ServerListLinkOpener(PubSub topics, PubSub viewModels)
    {
        _viewModels = viewModels;
        _disposables = new CompositeDisposable
        {
            topics.Subscribe<DelayEvent>(Receive),
        };
    }
    
    private void Receive(DelayEvent delayEvent)
    {
        if (delayEvent.EnableDelay)
        {
            // Turning delay on only sets the flag. An open that is already waiting keeps waiting.
            _needDelay = true;
            return;
        }
        _needDelay =  false;
        // Turning delay off releases the pending open, if there is one. The source is then cleared
        // so that a later wait gets a new one.
        _delayTaskSource?.SetResult(Unit.Default);
        _delayTaskSource = null;
    }
    
    public override async Task<ServerListHyperlink> OpenAsync(ServerListHyperlink hyperlink)
    {
        if (_needDelay)
        {
            // Cancelling the previous source makes its awaiting OpenAsync throw
            // OperationCanceledException, so that call returns null.
            _delayTaskSource?.SetCanceled();
            _delayTaskSource = new TaskCompletionSource<Unit>();
            try
            {
                await _delayTaskSource.Task;
            }
            catch (OperationCanceledException)
            {
                // 被取消了, 那么留给下一个执行
                return null;
            }
        }
        await _viewModels.Publish(hyperlink);
        return hyperlink;
    }

    public void Dispose()
    {
        // Disposing ends the DelayEvent subscription.
        _disposables.Dispose();
    }
}
}
