/*
 * Bridges game code to a native device plugin for Game Center sign-in, score submission,
 * achievement reporting, board display and saved-game storage. Each nested command class follows
 * the same path. Its request method packs the arguments into a string, either a bool's text or a
 * JSON object. It wraps that string with DevicePluginStream.createCommandStreamWrap under a shared
 * first code and a second code that differs per class, stores the optional callback in a static
 * map keyed by the wrap's vCommandID, and passes the wrap to
 * DevicePluginStream.shared().onRequest. When the plugin answers, that class's reciver finds the
 * callback by the response's vCommandID, calls it, then removes it.
 */
using System;

using static DevicePluginStream;
using rennotia;

// 애플 게임센터 연동 클래스.
public class AppleGameCenterConnect
{
	/// <summary>
	/// Sends a login request; the payload is the flag's text, "True" or "False", not JSON.
	/// </summary>
	public class LoginCommand
	{	
		
		/// <summary>
		/// Pending callbacks by command ID; static, so one map serves every login request until its
		/// response arrives.
		/// </summary>
		private static MapSafe<long, Action<ResponesStream, bool>> vCommands = new MapSafe<long, Action<ResponesStream, bool>>();
		
		
		/// <summary>
		/// The result never comes back as a return value; it arrives later through reciver and the
		/// stored callback.
		/// </summary>
		public static void request(bool _login, Action<ResponesStream, bool> _caller)
		{		
			
            // When the plugin singleton is unavailable the call returns silently: nothing is sent
            // and _caller is never invoked, so a caller waiting on it would wait forever.
            if (DevicePluginStream.shared() == null)
            {
                return;
            }
			// 커맨드 기본값 정보
			CommandStreamWrap commandStreamWrap = DevicePluginStream.createCommandStreamWrap(
									(long)0x70000000,
									(long)0x70000001,
									_login.ToString() as string,
									true,
									reciver
									);
			commandStreamWrap.vfCaller = reciver;			
			
			// A null _caller is not stored, so the reply to this command matches nothing in
			// reciver and is dropped.
			if(_caller != null)
			{
				vCommands.push(commandStreamWrap.vCommandID, _caller);				
			}
			
			// The callback is registered before onRequest, so a response delivered during this
			// call can still find it.
			DevicePluginStream.shared().onRequest(commandStreamWrap);
		}
		
		
		/// <summary>
		/// Responses whose ID is not in the map, including replies to requests sent without a
		/// callback, are ignored.
		/// </summary>
		private static void reciver(ResponesStream _responesStream)
		{
			
			if(vCommands.isExist(_responesStream.vCommandID))
			{
				if(_responesStream.vIsSuccess)
				{
					// bool.Parse accepts "true" or "false" in any letter case, with surrounding
					// whitespace; any other text throws, and then the remove below is skipped.
					vCommands.get(_responesStream.vCommandID)(_responesStream, bool.Parse(_responesStream.vValue));
				}
				else
				{
					// A failed response reports false whatever vValue holds, so the bool alone
					// cannot tell a plugin failure from a plugin answer of false; check vIsSuccess
					// on the stream for that.
					vCommands.get(_responesStream.vCommandID)(_responesStream, false);	
				}
				// Removing after the call limits each registered callback to one invocation; a
				// later response with the same ID finds nothing.
				vCommands.remove(_responesStream.vCommandID);
				
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Submits a value to a leaderboard; the board ID, value and type label are all strings
	/// serialized together as JSON.
	/// </summary>
	public class SubmitSocreCommand
	{		

		private static MapSafe<long, Action<ResponesStream, bool>> vCommands = new MapSafe<long, Action<ResponesStream, bool>>();
		
		/// <summary>
		/// Request payload, turned into text by objectToJson before being wrapped.
		/// </summary>
		public class CommandInfo
		{
			public string vLeaderBoardID = string.Empty;
			public string vValueType = string.Empty;
			public string vValue = string.Empty;			
		}
		
		public static void request(string _leaderBoardID, string _valueType, string _value, Action<ResponesStream, bool> _caller)
		{		
			
            if (DevicePluginStream.shared() == null)
            {
                return;
            }
			
			CommandInfo commandInfo = new CommandInfo();
			commandInfo.vLeaderBoardID = _leaderBoardID;
			commandInfo.vValueType = _valueType;
			commandInfo.vValue = _value;
			
			// 커맨드 기본값 정보
			CommandStreamWrap commandStreamWrap = DevicePluginStream.createCommandStreamWrap(
									(long)0x70000000,
									(long)0x70000002,
									utillity.sFunction.objectToJson(commandInfo),
									true,
									reciver
									);
			commandStreamWrap.vfCaller = reciver;			
			
			// Same rule as for login: without a callback the reply is dropped.
			if(_caller != null)
			{
				vCommands.push(commandStreamWrap.vCommandID, _caller);				
			}
			
			DevicePluginStream.shared().onRequest(commandStreamWrap);
		}
		
		
		/// <summary>
		/// Same matching as the login handler: on success the bool is parsed from vValue, on
		/// failure it is false.
		/// </summary>
		private static void reciver(ResponesStream _responesStream)
		{
			
			if(vCommands.isExist(_responesStream.vCommandID))
			{
				if(_responesStream.vIsSuccess)
				{
					vCommands.get(_responesStream.vCommandID)(_responesStream, bool.Parse(_responesStream.vValue));
				}
				else
				{
					vCommands.get(_responesStream.vCommandID)(_responesStream, false);	
				}
				vCommands.remove(_responesStream.vCommandID);
				
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Reports achievement progress; both overloads send the same second code and share one
	/// callback map and handler.
	/// </summary>
	public class AchievementCommand
	{
		
		private static MapSafe<long, Action<ResponesStream, bool>> vCommands = new MapSafe<long, Action<ResponesStream, bool>>();
		
		public class CommandInfo
		{
			public string vAchevementID = string.Empty;
			public string vValueType = string.Empty;
			public string vValue = string.Empty;
		}
		
		/// <summary>
		/// _valueType and _value are sent exactly as given, so the caller chooses the type label.
		/// </summary>
		public static void request(string _achevementID, string _valueType, string _value, Action<ResponesStream, bool> _caller)
		{
			
            if (DevicePluginStream.shared() == null)
            {
                return;
            }
			
			
			CommandInfo commandInfo = new CommandInfo();
			commandInfo.vAchevementID = _achevementID;
			commandInfo.vValueType = _valueType;
			commandInfo.vValue = _value;
			
			// 커맨드 기본값 정보
			CommandStreamWrap commandStreamWrap = DevicePluginStream.createCommandStreamWrap(
									(long)0x70000000,
									(long)0x70000003, // 0x70000003
									utillity.sFunction.objectToJson(commandInfo),
									true,
									reciver
									);
			commandStreamWrap.vfCaller = reciver;			
			
			if(_caller != null)
			{
				vCommands.push(commandStreamWrap.vCommandID, _caller);				
			}
			
			DevicePluginStream.shared().onRequest(commandStreamWrap);
		}
		
		/// <summary>
		/// Convenience form for integer progress; it builds the same payload as the string
		/// overload.
		/// </summary>
		public static void request(string _achevementID,  int _value, Action<ResponesStream, bool> _caller)
		{
			
            if (DevicePluginStream.shared() == null)
            {
                return;
            }
			
			
			CommandInfo commandInfo = new CommandInfo();
			commandInfo.vAchevementID = _achevementID;
			// The type label is fixed to "int" and the number is sent as text, so 75 becomes
			// vValue "75".
			commandInfo.vValueType = "int";
			commandInfo.vValue = _value.ToString();
			
			// 커맨드 기본값 정보
			CommandStreamWrap commandStreamWrap = DevicePluginStream.createCommandStreamWrap(
									(long)0x70000000,
									(long)0x70000003, // 0x70000003									
									utillity.sFunction.objectToJson(commandInfo),
									true,
									reciver
									);
			commandStreamWrap.vfCaller = reciver;			
			
			if(_caller != null)
			{
				vCommands.push(commandStreamWrap.vCommandID, _caller);				
			}
			
			DevicePluginStream.shared().onRequest(commandStreamWrap);
		}
		
		/// <summary>
		/// Same lookup, parse and remove sequence as the other bool-returning handlers.
		/// </summary>
		private static void reciver(ResponesStream _responesStream)
		{
			
			if(vCommands.isExist(_responesStream.vCommandID))
			{
				if(_responesStream.vIsSuccess)
				{
					vCommands.get(_responesStream.vCommandID)(_responesStream, bool.Parse(_responesStream.vValue));
				}
				else
				{
					vCommands.get(_responesStream.vCommandID)(_responesStream, false);	
				}
				vCommands.remove(_responesStream.vCommandID);
				
			}
			
		}
		
	}

	/// <summary>
	/// Asks the plugin to show a board; all three request methods send the same second code and
	/// differ only in how vBoardType is set.
	/// </summary>
	public class ViewBoardCommand
	{
		
		private static MapSafe<long, Action<ResponesStream, bool>> vCommands = new MapSafe<long, Action<ResponesStream, bool>>();
		
		public class CommandInfo
		{
			public bool vIsAll;
			public string vBoardType = string.Empty;
			public string vID = string.Empty;
		}
		
		/// <summary>
		/// General form: _boardType is sent unchanged, whereas the two methods below fix it.
		/// </summary>
		public static void request(string _boardType, string _id, bool _isAll, Action<ResponesStream, bool> _caller)
		{
			
            if (DevicePluginStream.shared() == null)
            {
                return;
            }
			
			CommandInfo commandInfo = new CommandInfo();
			commandInfo.vBoardType = _boardType;
			commandInfo.vID = _id;
			commandInfo.vIsAll = _isAll;
			
			// 커맨드 기본값 정보
			CommandStreamWrap commandStreamWrap = DevicePluginStream.createCommandStreamWrap(
									(long)0x70000000,
									(long)0x70000004,
									utillity.sFunction.objectToJson(commandInfo),
									true,
									reciver
									);
			commandStreamWrap.vfCaller = reciver;			
			
			if(_caller != null)
			{
				vCommands.push(commandStreamWrap.vCommandID, _caller);				
			}
			
			DevicePluginStream.shared().onRequest(commandStreamWrap);
		}
		
		/// <summary>
		/// Builds the same payload as request("leader", _id, _isAll, _caller).
		/// </summary>
		public static void requestLeader(string _id, bool _isAll, Action<ResponesStream, bool> _caller)
		{
			
            if (DevicePluginStream.shared() == null)
            {
                return;
            }
			
			CommandInfo commandInfo = new CommandInfo();
			commandInfo.vBoardType = "leader";
			commandInfo.vID = _id;
			commandInfo.vIsAll = _isAll;
			
			// 커맨드 기본값 정보
			CommandStreamWrap commandStreamWrap = DevicePluginStream.createCommandStreamWrap(
									(long)0x70000000,
									(long)0x70000004,
									utillity.sFunction.objectToJson(commandInfo),
									true,
									reciver
									);
			commandStreamWrap.vfCaller = reciver;			
			
			if(_caller != null)
			{
				vCommands.push(commandStreamWrap.vCommandID, _caller);				
			}
			
			DevicePluginStream.shared().onRequest(commandStreamWrap);
		}
		
		/// <summary>
		/// Builds the same payload as request("achievement", _id, _isAll, _caller).
		/// </summary>
		public static void requestAchievement(string _id, bool _isAll, Action<ResponesStream, bool> _caller)
		{
			
            if (DevicePluginStream.shared() == null)
            {
                return;
            }
			
			CommandInfo commandInfo = new CommandInfo();
			commandInfo.vBoardType = "achievement";
			commandInfo.vID = _id;
			commandInfo.vIsAll = _isAll;
			
			// 커맨드 기본값 정보
			CommandStreamWrap commandStreamWrap = DevicePluginStream.createCommandStreamWrap(
									(long)0x70000000,
									(long)0x70000004,
									utillity.sFunction.objectToJson(commandInfo),
									true,
									reciver
									);
			commandStreamWrap.vfCaller = reciver;			
			
			if(_caller != null)
			{
				vCommands.push(commandStreamWrap.vCommandID, _caller);				
			}
			
			DevicePluginStream.shared().onRequest(commandStreamWrap);
		}
		
		/// <summary>
		/// One handler serves all three request methods, since they share this class's callback
		/// map.
		/// </summary>
		private static void reciver(ResponesStream _responesStream)
		{
			
			if(vCommands.isExist(_responesStream.vCommandID))
			{
				if(_responesStream.vIsSuccess)
				{
					vCommands.get(_responesStream.vCommandID)(_responesStream, bool.Parse(_responesStream.vValue));
				}
				else
				{
					vCommands.get(_responesStream.vCommandID)(_responesStream, false);	
				}
				vCommands.remove(_responesStream.vCommandID);
				
			}
			
		}
		
	}
	
	
	
    // <summary>
    /// 게임 데이터 저장
    /// </summary>
	public class GameDataSaveCommand
	{
		
		/// <summary>
		/// Callbacks for save requests, again given a bool parsed from the reply.
		/// </summary>
		private static MapSafe<long, Action<ResponesStream, bool>> vCommands = new MapSafe<long, Action<ResponesStream, bool>>();

		/// <summary>
		/// Every field but vIsViewUI is a string, so binary save or cover data has to arrive
		/// already encoded as text.
		/// </summary>
		public class CommandInfo
		{
			public bool vIsViewUI;			
			public string vTitleName = string.Empty;
			public string vSaveName = string.Empty;
			public string vSaveDesc = string.Empty;
			public string vSaveData = string.Empty; // image도 base64Encoding 해서 넘김
			public string vCoverImageData = string.Empty;			
		}	
		
		
		/// <summary>
		/// Copies each argument into the payload unchanged; nothing is checked or encoded here.
		/// </summary>
		public static void request(bool _isViewUI, string _titleName, string _saveName, string _saveDesc, string _saveData, string _coverImageData, Action<ResponesStream, bool> _caller)
		{
			
            if (DevicePluginStream.shared() == null)
            {
                return;
            }
			
			CommandInfo commandInfo = new CommandInfo();
			commandInfo.vIsViewUI = _isViewUI;
			
			commandInfo.vTitleName = _titleName;
			commandInfo.vSaveName = _saveName;
			commandInfo.vSaveDesc = _saveDesc;
			commandInfo.vSaveData = _saveData;				
			commandInfo.vCoverImageData = _coverImageData;				
									
			// 커맨드 기본값 정보
			CommandStreamWrap commandStreamWrap = DevicePluginStream.createCommandStreamWrap(
									(long)0x70000000,
									(long)0x70000005,
									utillity.sFunction.objectToJson(commandInfo),
									true,
									reciver
									);
			commandStreamWrap.vfCaller = reciver;			
			
			if(_caller != null)
			{
				vCommands.push(commandStreamWrap.vCommandID, _caller);				
			}
			
			DevicePluginStream.shared().onRequest(commandStreamWrap);
		}
		
		
		/// <summary>
		/// Reports success as the parsed bool from vValue, or false when the plugin marks the
		/// response failed.
		/// </summary>
		private static void reciver(ResponesStream _responesStream)
		{
			
			if(vCommands.isExist(_responesStream.vCommandID))
			{
				if(_responesStream.vIsSuccess)
				{
					vCommands.get(_responesStream.vCommandID)(_responesStream, bool.Parse(_responesStream.vValue));
				}
				else
				{
					vCommands.get(_responesStream.vCommandID)(_responesStream, false);	
				}
				vCommands.remove(_responesStream.vCommandID);
				
			}
			
		}
			
	}
	
    // <summary>
    /// 게임 데이터 로드
    /// </summary>
	public class GameDataLoadCommand
	{
		
		/// <summary>
		/// Unlike the other commands, callbacks here receive a deserialized GameDataResponeInfo
		/// instead of a bool.
		/// </summary>
		private static MapSafe<long, Action<ResponesStream, NativeDefine.GameDataResponeInfo>> vCommands = new MapSafe<long, Action<ResponesStream, NativeDefine.GameDataResponeInfo>>();
		
		/// <summary>
		/// Identifies which save to read; unlike the save payload it carries no data fields.
		/// </summary>
		public class CommandInfo
		{
			public bool vIsViewUI;			
			public string vTitleName = string.Empty;			
			public string vSaveName = string.Empty;			
		}

		/// <summary>
		/// Follows the shared path; the loaded data reaches the caller only through _caller, never
		/// through a return value.
		/// </summary>
		public static void request(bool _isViewUI, string _titleName, string _saveName, Action<ResponesStream, NativeDefine.GameDataResponeInfo> _caller)
		{
			
            if (DevicePluginStream.shared() == null)
            {
                return;
            }
			
			CommandInfo commandInfo = new CommandInfo();
			commandInfo.vIsViewUI = _isViewUI;
			commandInfo.vTitleName = _titleName;
			commandInfo.vSaveName = _saveName;
						
			// 커맨드 기본값 정보
			CommandStreamWrap commandStreamWrap = DevicePluginStream.createCommandStreamWrap(
									(long)0x70000000,
									(long)0x70000006,
									utillity.sFunction.objectToJson(commandInfo),
									true,
									reciver
									);
			commandStreamWrap.vfCaller = reciver;			
			
			if(_caller != null)
			{
				vCommands.push(commandStreamWrap.vCommandID, _caller);				
			}
			
			DevicePluginStream.shared().onRequest(commandStreamWrap);
		}
		
		
		private static void reciver(ResponesStream _responesStream)
		{
			
			if(vCommands.isExist(_responesStream.vCommandID))
			{
				if(_responesStream.vIsSuccess)
				{
					// On success vValue is expected to be JSON that jsonToClass turns into a
					// GameDataResponeInfo.
					vCommands.get(_responesStream.vCommandID)(_responesStream, utillity.sFunction.jsonToClass<NativeDefine.GameDataResponeInfo>(_responesStream.vValue));
				}
				else
				{
					// On failure the callback gets null, so handlers must check for null or
					// vIsSuccess before reading the info.
					vCommands.get(_responesStream.vCommandID)(_responesStream, null);	
				}
				vCommands.remove(_responesStream.vCommandID);
				
			}
			
		}
		
	}
}
