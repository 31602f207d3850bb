/*
 * Binds this game's request and response structs to the room communication base. It registers
 * every response type nested in Resp, and it sends each request kind through AssembleAndSend.
 */
using System.Collections.Generic;
using GameBase;
using WELBENO.Comm;

namespace WELBENO.Comm
{
  public class WELBENORoomComm : RoomCommBase
  {
    public const string Channel = "game.welbeno.comm";

    protected override void registerMsgProcs()
    {
      // Base handlers are registered before the Resp types are added.
      base.registerMsgProcs();
      this.RegisterAllResponsesInType<Resp>();
    }

    public void ReqDaPai(Req.DaPai req, long ticks)
    {
      // The struct is boxed as IRequest, then assembled with ticks and sent.
      this.AssembleAndSend((IRequest) req, ticks);
    }

    public void ReqNullPai(Req.NullPai req, long ticks)
    {
      this.AssembleAndSend((IRequest) req, ticks);
    }

    public void ReqLiangPaiQuestionSelect(Req.LiangPaiQuestionSelect req, long ticks)
    {
      this.AssembleAndSend((IRequest) req, ticks);
    }

    public void ReqLiangPaiSelect(Req.LiangPaiSelect req, long ticks)
    {
      this.AssembleAndSend((IRequest) req, ticks);
    }

    public void ReqPopQuestionSelect(Req.PopQuestionSelect req, long ticks)
    {
      this.AssembleAndSend((IRequest) req, ticks);
    }

    public void ReqPopAnswerSelect(Req.PopAnswerSelect req, long ticks)
    {
      this.AssembleAndSend((IRequest) req, ticks);
    }

    public override void analyzePlayerBaseInfo(ref GameUserInfoMsg chr, List<string> strList)
    {
      // Fills the caller's struct in place through ref, passing 0 for ticks.
      chr.Parse(strList, 0L);
    }

    protected override void didReceiveCountdown(List<string> strList, long receivedTimeTicks)
    {
      // The unpacked countdown is queued with PushMsg rather than handled here.
      this.PushMsg(TUpdateAllPlayerCountdownMsg.Unpack(strList, false, false));
    }
  }
}
