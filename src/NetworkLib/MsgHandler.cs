/*
 * Routes incoming messages by MsgFormat.eMsgID to one registered callback per id, kept in a
 * dictionary on a lazily created shared instance. Registration uses Dictionary.Add, so registering
 * the same id twice throws; unregistering removes the id whatever callback is passed, and
 * dispatching an unregistered id only logs it.
 */
using System.Collections.Generic;

namespace NetworkLib
{
	public class MsgHandler
	{
		public delegate void MsgHandlerFun(object msg);

		private Dictionary<MsgFormat.eMsgID, MsgHandlerFun> _handlers;

		private static MsgHandler _instance;
		public static MsgHandler Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new MsgHandler ();
				}
				return _instance;
			}
		}

		public MsgHandler()
		{
			_handlers = new Dictionary<MsgFormat.eMsgID, MsgHandlerFun> ();
		}

		public void RegistEventFun(MsgFormat.eMsgID msgID, MsgHandlerFun fun)
		{
			_handlers.Add (msgID, fun);
		}
		
		public void UnRegistEventFun(MsgFormat.eMsgID msgID, MsgHandlerFun fun)
		{
			_handlers.Remove(msgID);
		}

		public void UnRegistAllFun()
		{
			_handlers.Clear();
		}

		public void DispatchEvent(MsgFormat.eMsgID msgID,object msg)
		{
			if (_handlers.ContainsKey (msgID)) {
				_handlers [msgID].Invoke (msg);
			} else {
				BattleManager.DYLog.Log ("unknown msgID :" + msgID);
			}
		}
	}

}
