/*
 * Acts as the room connection for SDH. It registers every response struct nested in Resp and sends
 * the five player requests through AssembleAndSend. It also tells the connection tracker which
 * server reply answers each client request. Player base info is parsed by the message struct
 * itself.
 */
using System.Collections.Generic;
using GameBase;
using System;
using Components.GameLib.GameEngine.Network;

namespace SDH.Comm
{
public class SDHRoomComm : RoomCommBase
{
	public const string Channel = "game.sdh.comm";
	
    #region TcpConnTracker
    protected override void AddTrackerProtocols(TcpConnTracker tracker)
    {
        base.AddTrackerProtocols(tracker);
        // The same timeout value goes to the tracker for every pair below, and the last argument
        // to Count is always true.
        int timeout = 3000;
        Action<string, string> count = (reqProto, respProto) => tracker.Count(reqProto, respProto, timeout, true);
        TypeUtility.ForEach(
            new (string, string)[]
            {
                ("<cg_JiaoFen_Select>", "<sg_JiaoFen>"), 
                ("<cg_Base_Pai>", "<sg_Base_Pai>"), 
                ("<cg_JiaoZhu_Select>", "<sg_JiaoZhu>"), 
                ("<cg_GiveUp>", "<sg_GiveUp>"), 
                ("<cg_Da_Pai>", "<sg_Da_Pai>"),
                ("<cg_Da_Pai>", "<sg_Da_Pai_Error>")
            },
            p => count(p.Item1, p.Item2));
    }
    #endregion
    protected override void registerMsgProcs()
    {
        base.registerMsgProcs();
        
        // Base registration runs first, then every response type nested in Resp is registered.
        RegisterAllResponsesInType<Resp>();
    }

    #region request
    public void ReqJiaoFenSelect(Req.JiaoFenSelect req, long ticks)
    {
        this.AssembleAndSend(req, ticks);
    }
    public void ReqBasePai(Req.BasePai req, long ticks)
    {
        this.AssembleAndSend(req, ticks);
    }
    public void ReqJiaoZhuSelect(Req.JiaoZhuSelect req, long ticks)
    {
        this.AssembleAndSend(req, ticks);
    }
    public void ReqGiveUp(Req.GiveUp req, long ticks)
    {
        this.AssembleAndSend(req, ticks);
    }
    public void ReqDaPai(Req.DaPai req, long ticks)
    {
        this.AssembleAndSend(req, ticks);
    }
    #endregion

    #region analyzePlayerInfo
    
    public override void analyzePlayerBaseInfo(ref GameUserInfoMsg chr, List<string> strList)
    {
        // Parsing is delegated to the struct with 0 ticks; because chr is passed by ref, the
        // parsed fields reach the caller's value.
        chr.Parse(strList, 0);
    }
    #endregion
}
}
