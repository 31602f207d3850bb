/*
 * Event-queue message whose payload is parsed from EDN text by Clojure's clojure.edn/read-string.
 */
using System;
using System.Collections.Generic;
using Nornerio.ClojureTool;

namespace GameBase
{
    /**
     *  意图激活携带超链接参数的界面
	 */
    [EventQueueMessage("", "game", Channel = "game.base")]
    public class GameMsgWithHyperlink
    {
       public Object Msg;
       private static readonly clojure.lang.IFn ReadStr = Clj.Var("clojure.edn", "read-string");
       
       /// <summary>
       /// Reads the second entry, the one after the message ID; fewer than two entries leave Msg
       /// null.
       /// </summary>
       public static GameMsgWithHyperlink Parse(List<string> strList) =>
          new GameMsgWithHyperlink()
          {
             Msg = strList.Count > 1 ? ReadStr.invoke(strList[1]) : null
          };
    }
}
