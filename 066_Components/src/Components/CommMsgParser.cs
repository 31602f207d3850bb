/*
 * Dispatches incoming communication messages to parse methods found by reflection and pushes their
 * results onto a named event queue. BuildParser builds each concrete parser once and keeps it in a
 * static list. A later BuildParser for the same type re-enables the stored parser, and
 * ReleaseParser only disables it. Construction maps each message head from MsgParserFuncAttribute
 * to a delegate, then registers the parser as a receiver on EventQueueName. didReceiveCommMsg
 * treats the first data element as the head and pushes the parsed object onto the queue.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using GameBase;

namespace Components {

	public abstract class CommMsgParser {
		protected virtual string	EventQueueName => "EQ_Msg_Parser";
		/// <summary>
		/// Each access calls RegisterQueue with the queue name; the result is not cached here.
		/// </summary>
		public GameBase.EventQueue EventQueue => GameBase.EventDispatcher.Instance.RegisterQueue(EventQueueName);
			
		static private System.Type	MsgParserType	= typeof (MsgParserFuncAttribute);
		static private System.Type	MsgInParamType	= typeof (System.Collections.Generic.List<string>);
		static private System.Type	MsgParseFuncType= typeof (ParseFunc);

		static private List<CommMsgParser> s_parserList = new List<CommMsgParser> ();

		/// <summary>
		/// 添加一个通讯消息解释器
		/// </summary>
		/// <returns>The parser.</returns>
		static public T BuildParser <T> () where T: CommMsgParser, new ()
		{
			// The match uses `is`, so a stored instance of a subclass of T is also returned for T.
			foreach (var item in s_parserList)
			{
				if (item is T) {
					item.Enable ();
					return item as T;
				}
			}

			T parser = new T ();
			s_parserList.Add (parser);
			return parser;
		}

		static public void ReleaseParser (CommMsgParser parser)
		{
			// The parser stays in the static list, so building the same type again returns this
			// same object.
			parser.Disable ();
		}

		protected bool	IsEnable			{private set; get;}
		
		/// <summary>
		/// 消息解释器。 Key: command head
		/// </summary>
		private Dictionary <string, ParseFunc>	m_parserDict = new Dictionary <string, ParseFunc> ();

		protected CommMsgParser ()
		{
			// This runs inside the base constructor, but GetType() already gives the concrete
			// subclass, so that subclass's tagged methods are found.
			initParsers ();
			Enable ();
		}

		public void	Enable () {
			if (!IsEnable) {
				GameBase.EventDispatcher.Instance.RegisterReceiver (this.EventQueueName, this);
				IsEnable = true;
			}
		}
			
		public void Disable () {
			if (IsEnable) {
				GameBase.EventDispatcher.Instance.UnregisterReceiver (this.EventQueueName, this);
				IsEnable = false;
			}
		}

		private void	initParsers () 
		{
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
			var methods = this.GetType().GetMethods(flags);

			foreach (var method in methods)
			{
				// Methods returning void or a value type are skipped, as are methods whose first
				// parameter is not List<string>; extra parameters pass this check.
				bool isMatch = method.ReturnType.IsClass;

				var parameters = method.GetParameters();
				if (false==isMatch || parameters.Length == 0 || parameters [0].ParameterType != MsgInParamType) {
					continue;
				}

				var attrs = method.GetCustomAttributes (MsgParserType, false);
				foreach (MsgParserFuncAttribute attr in attrs)
				{
					// When two methods use the same head, the first one in GetMethods order wins
					// and later ones are ignored.
					if (m_parserDict.ContainsKey (attr.MsgHead)) {
						continue;
					}

					// Static methods are bound without a target, instance methods to this parser;
					// a signature that does not match ParseFunc throws here.
					m_parserDict.Add (attr.MsgHead, method.IsStatic
						? (ParseFunc)Delegate.CreateDelegate (MsgParseFuncType, method)
						: (ParseFunc)Delegate.CreateDelegate (MsgParseFuncType, this, method));
				}
			}
		}

		public void	didReceiveCommMsg (CommMsg msg, long receiveTimeTicks)
		{
			ParseFunc func = null;
			// The first data element is the head; a message with an unknown head is dropped
			// without pushing anything.
			if (m_parserDict.TryGetValue (msg.data [0], out func)) {
				EventQueue.PushMsg (func (msg.data));
			}
		}

		/// <summary>
		/// 消息处理方法声明。 
		/// 注意： 消息处理方法，返回值必须类型，参数列表，只有一个参数且参数类型必须是 Generic.List&lt;string>。
		/// 不满足以上参数的将不会识别其为一个消息处理方法。
		/// </summary>
		[AttributeUsage (AttributeTargets.Method, AllowMultiple = true)]
		protected class MsgParserFuncAttribute : System.Attribute
		{
			public string	MsgHead;

			/// <summary>
			/// Returning the instance as TypeId gives each attribute on a method its own identity
			/// when attributes are compared by TypeId.
			/// </summary>
			public override object TypeId { get { return this; } }
		}

		protected delegate object ParseFunc (List <string> data);
	}
};
