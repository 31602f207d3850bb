/// <summary>
/// 这个类包含了游戏中用到的消息队列名称(但Clojure运行时预定义的EQ_Main除外)
/// </summary>
public class EventQueueNames
{
  /// <summary>
  /// SpeedMode时，用于网络通信队列/兼容性处理
  /// </summary>
  public const string SpeedMode = MsgParser;

  /// <summary>
  /// 网游中用到的消息队列名称(包含了Unity主线程使用的消息队列)
  /// Unity的主线程是在Clojure中定义好的"EQ_Main"
  /// </summary>
  public const string Main = "EQ_Main";

  /// <summary>
  /// 网络消息队列(非帧同步模式下使用)
  /// </summary>
  public const string MsgParser = "EQ_Msg_Parser";
}
