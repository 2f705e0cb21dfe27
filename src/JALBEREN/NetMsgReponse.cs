/*
 * Keeps one multicast handler per message id in a static table; Listener chains a handler on,
 * RemoveListener takes it off, and Dispatch calls the chain for a reply's id, doing nothing if
 * none listens.
 */
using System.Collections.Generic;
using MOBAProtocol;

namespace JALBEREN
{
	/// <summary>
	/// Hands each reply and notice that NetConnect receives to the listeners of its message id.
	/// </summary>
	public static class NetMsgReponse
	{
		public delegate void NetEventHandler(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion);

		private static readonly Dictionary<CSMsgID, NetEventHandler> m_listeners = new Dictionary<CSMsgID, NetEventHandler>();

		public static uint CurrentServerTime
		{
			get { return ServerTime.CurrentTime; }
		}

		public static void Listener(CSMsgID msgId, NetEventHandler handler)
		{
			NetEventHandler current;
			m_listeners.TryGetValue(msgId, out current);
			// Adding the same handler twice makes it run twice per reply.
			m_listeners[msgId] = current + handler;
		}

		public static void RemoveListener(CSMsgID msgId, NetEventHandler handler)
		{
			NetEventHandler current;
			if (m_listeners.TryGetValue(msgId, out current))
			{
				// Only the last added copy goes; an emptied chain drops the id.
				current -= handler;
				if (current == null)
				{
					m_listeners.Remove(msgId);
				}
				else
				{
					m_listeners[msgId] = current;
				}
			}
		}

		public static void Dispatch(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
		{
			NetEventHandler handler;
			if (m_listeners.TryGetValue(msgId, out handler))
			{
				handler(msgId, retCode, msgUnion);
			}
		}
	}
}
