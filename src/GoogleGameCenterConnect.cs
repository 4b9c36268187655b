/*
 * Sends Google game-service requests (sign-in flag, score submit, achievement update, board
 * display, saved-game write and read) to a native plugin through DevicePluginStream, and routes
 * each answer back to the caller's callback. Every nested command class follows the same flow. It
 * builds a payload and wraps it with createCommandStreamWrap, using first value 0x60000000L, a
 * second value that differs per command, and the flag true. It stores the caller's callback in
 * that class's static map, keyed by the wrap's vCommandID, and hands the wrap to onRequest. The
 * plugin's reply comes back through that class's reciver, which looks up the ID, converts vValue,
 * invokes the callback and deletes the entry. When DevicePluginStream.shared() returns null,
 * nothing is sent and no callback ever runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using utillity;

#pragma warning disable 0219

public class GoogleGameCenterConnect
{
	

	/// <summary>
	/// Sends the _login flag to the plugin as text and reports back a bool: the plugin's parsed
	/// answer on success, or false on failure.
	/// </summary>
	public class LoginCommand
	{
		/// <summary>
		/// Returns silently if there is no shared stream, so _caller is never invoked in that case.
		/// The payload is bool.ToString(), which yields "True" or "False". A null _caller still
		/// sends the request, but reciver then drops the reply because no map entry exists for its
		/// ID.
		/// </summary>
		public static void request (bool _login, Action<DevicePluginStream.ResponesStream, bool> _caller)
		{
			if (DevicePluginStream.shared () == null) {
				return;
			}
			
			// The first two values and the true flag are the same for every command in this class;
			// only the second value and the payload change, here 0x60000001L with the flag text.
			DevicePluginStream.CommandStreamWrap t_commandStreamWrap = DevicePluginStream.createCommandStreamWrap (0x60000000L, 0x60000001L, _login.ToString (), true, reciver);
			t_commandStreamWrap.vfCaller = reciver;
			if (_caller != null) {
				// Registering before onRequest means a reply delivered during the onRequest call
				// itself still finds its callback.
				vCommands.push (t_commandStreamWrap.vCommandID, _caller);
			}
			
			DevicePluginStream.shared ().onRequest (t_commandStreamWrap);
			
		}
		
		
		
		/// <summary>
		/// Matches a reply to its callback by vCommandID; an ID with no entry, such as one whose
		/// request had a null _caller or was already answered, is ignored. On success vValue goes
		/// through Boolean.Parse, which accepts "True" or "false" in any case, while any other text
		/// throws before the entry is removed. On failure the callback gets false without vValue
		/// being read. Example: success with vValue "False" calls _caller(stream, false).
		/// </summary>
		private static void reciver (DevicePluginStream.ResponesStream _responesStream)
		{
			if (vCommands.isExist (_responesStream.vCommandID)) {
				
				if (_responesStream.vIsSuccess) {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, System.Boolean.Parse (_responesStream.vValue));
				} else {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, false);
				}
				
				// Removing the entry means a later reply carrying the same ID finds nothing and is
				// ignored.
				vCommands.remove (_responesStream.vCommandID);
			}
		}
		
		
		/// <summary>
		/// Pending callbacks for this class only, keyed by command ID; being static, it is shared
		/// by every login request in flight.
		/// </summary>
		private static rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, bool>> vCommands = new rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, bool>> ();
		
	}

	
	
	/// <summary>
	/// Sends a leaderboard ID, a value and that value's type name as JSON; the reply is turned into
	/// a bool exactly as in LoginCommand.
	/// </summary>
	public class SubmitSocreCommand
	{
		
		
		
		/// <summary>
		/// Payload handed to sFunction.objectToJson. Both the value and its type are strings, so
		/// the caller picks the text form, e.g. vValueType "int" with vValue "1500".
		/// </summary>
		public class CommandInfo
		{
			public string vLeaderBoardID = System.String.Empty;
			public string vValueType = System.String.Empty;
			public string vValue = System.String.Empty;
			public CommandInfo ()
			{
			}
		}
		
		
		
		/// <summary>
		/// All three arguments are copied straight into the payload, nulls included, replacing the
		/// String.Empty defaults.
		/// </summary>
		public static void request (string _leaderBoardID, string _valueType, string _value, Action<DevicePluginStream.ResponesStream, bool> _caller)
		{
			if (DevicePluginStream.shared () == null) {
				return;
			}
			
			
			GoogleGameCenterConnect.SubmitSocreCommand.CommandInfo t_commandInfo = new GoogleGameCenterConnect.SubmitSocreCommand.CommandInfo ();
			t_commandInfo.vLeaderBoardID = _leaderBoardID;
			t_commandInfo.vValueType = _valueType;
			t_commandInfo.vValue = _value;
			
			
			// Uses 0x60000002L as the second value where LoginCommand uses 0x60000001L; the JSON
			// text of CommandInfo becomes the payload.
			DevicePluginStream.CommandStreamWrap t_commandStreamWrap = DevicePluginStream.createCommandStreamWrap (0x60000000L, 0x60000002L, sFunction.objectToJson (t_commandInfo), true, reciver);
			t_commandStreamWrap.vfCaller = reciver;
			if (_caller != null) {
				vCommands.push (t_commandStreamWrap.vCommandID, _caller);
			}
			
			DevicePluginStream.shared ().onRequest (t_commandStreamWrap);
			
		}
		
		
		/// <summary>
		/// Same lookup, parse and remove sequence as LoginCommand.reciver, but it consults only
		/// this class's map.
		/// </summary>
		private static void reciver (DevicePluginStream.ResponesStream _responesStream)
		{
			if (vCommands.isExist (_responesStream.vCommandID)) {
				
				if (_responesStream.vIsSuccess) {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, System.Boolean.Parse (_responesStream.vValue));
				} else {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, false);
				}
				
				vCommands.remove (_responesStream.vCommandID);
			}
		}
		
		
		/// <summary>
		/// Callbacks waiting for score submissions, kept apart from the other classes' maps.
		/// </summary>
		private static rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, bool>> vCommands = new rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, bool>> ();
		
	}

	

	
	/// <summary>
	/// Two request overloads build the same CommandInfo and send it with second value 0x60000003L;
	/// the int overload fills in the type name for the caller.
	/// </summary>
	public class AchievementCommand
	{
		
		
		/// <summary>
		/// Same shape as the score payload but keyed by achievement ID.
		/// </summary>
		public class CommandInfo
		{
			public string vAchevementID = System.String.Empty;
			public string vValueType = System.String.Empty;
			public string vValue = System.String.Empty;
			public CommandInfo ()
			{
			}
		}
		
		
		
		/// <summary>
		/// General form: the caller's type name and value text are sent unchanged.
		/// </summary>
		public static void request (string _achevementID, string _valueType, string _value, Action<DevicePluginStream.ResponesStream, bool> _caller)
		{
			if (DevicePluginStream.shared () == null) {
				return;
			}
			
			GoogleGameCenterConnect.AchievementCommand.CommandInfo t_commandInfo = new GoogleGameCenterConnect.AchievementCommand.CommandInfo ();
			t_commandInfo.vAchevementID = _achevementID;
			t_commandInfo.vValueType = _valueType;
			t_commandInfo.vValue = _value;
			
			
			DevicePluginStream.CommandStreamWrap t_commandStreamWrap = DevicePluginStream.createCommandStreamWrap (0x60000000L, 0x60000003L, sFunction.objectToJson (t_commandInfo), true, reciver);
			t_commandStreamWrap.vfCaller = reciver;
			if (_caller != null) {
				vCommands.push (t_commandStreamWrap.vCommandID, _caller);
			}
			
			DevicePluginStream.shared ().onRequest (t_commandStreamWrap);
			
		}
		
		
		/// <summary>
		/// Shortcut that fixes vValueType to "int" and formats the number; e.g. _value 25 gives
		/// vValueType "int" and vValue "25".
		/// </summary>
		public static void request (string _achevementID, int _value, Action<DevicePluginStream.ResponesStream, bool> _caller)
		{
			if (DevicePluginStream.shared () == null) {
				return;
			}
			
			GoogleGameCenterConnect.AchievementCommand.CommandInfo t_commandInfo = new GoogleGameCenterConnect.AchievementCommand.CommandInfo ();
			t_commandInfo.vAchevementID = _achevementID;
			t_commandInfo.vValueType = "int";
			t_commandInfo.vValue = _value.ToString ();
			
			
			DevicePluginStream.CommandStreamWrap t_commandStreamWrap = DevicePluginStream.createCommandStreamWrap (0x60000000L, 0x60000003L, sFunction.objectToJson (t_commandInfo), true, reciver);
			t_commandStreamWrap.vfCaller = reciver;
			if (_caller != null) {
				vCommands.push (t_commandStreamWrap.vCommandID, _caller);
			}
			
			
			DevicePluginStream.shared ().onRequest (t_commandStreamWrap);
			
		}
		
		
		/// <summary>
		/// Success parses vValue with Boolean.Parse and failure passes false; the entry is removed
		/// only after the callback returns.
		/// </summary>
		private static void reciver (DevicePluginStream.ResponesStream _responesStream)
		{
			if (vCommands.isExist (_responesStream.vCommandID)) {
				
				if (_responesStream.vIsSuccess) {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, System.Boolean.Parse (_responesStream.vValue));
				} else {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, false);
				}
				
				vCommands.remove (_responesStream.vCommandID);
			}
		}
		
		
		
		/// <summary>
		/// Shared by both request overloads, since they register into the same map and use the same
		/// reciver.
		/// </summary>
		private static rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, bool>> vCommands = new rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, bool>> ();
		
	}

	

	
	/// <summary>
	/// Asks the plugin to show a board; all three request methods send second value 0x60000004L and
	/// differ only in how vBoardType is set.
	/// </summary>
	public class ViewBoardCommand
	{
		
		
		/// <summary>
		/// vIsAll is the only non-string field in this payload.
		/// </summary>
		public class CommandInfo
		{
			public string vBoardType = System.String.Empty;
			public string vID = System.String.Empty;
			public bool vIsAll = false;
			public CommandInfo ()
			{
			}
		}
		
		
		
		/// <summary>
		/// The caller supplies the board type text; the two methods below fix it to a literal
		/// instead.
		/// </summary>
		public static void request (string _boardType, string _id, bool _isAll, Action<DevicePluginStream.ResponesStream, bool> _caller)
		{
			if (DevicePluginStream.shared () == null) {
				return;
			}
			
			GoogleGameCenterConnect.ViewBoardCommand.CommandInfo t_commandInfo = new GoogleGameCenterConnect.ViewBoardCommand.CommandInfo ();
			t_commandInfo.vBoardType = _boardType;
			t_commandInfo.vID = _id;
			t_commandInfo.vIsAll = _isAll;
			
			
			DevicePluginStream.CommandStreamWrap t_commandStreamWrap = DevicePluginStream.createCommandStreamWrap (0x60000000L, 0x60000004L, sFunction.objectToJson (t_commandInfo), true, reciver);
			t_commandStreamWrap.vfCaller = reciver;
			if (_caller != null) {
				vCommands.push (t_commandStreamWrap.vCommandID, _caller);
			}
			
			DevicePluginStream.shared ().onRequest (t_commandStreamWrap);
		}
		
		/// <summary>
		/// Equivalent to request("leader", _id, _isAll, _caller).
		/// </summary>
		public static void requestLeader (string _id, bool _isAll, Action<DevicePluginStream.ResponesStream, bool> _caller)
		{
			if (DevicePluginStream.shared () == null) {
				return;
			}
			
			GoogleGameCenterConnect.ViewBoardCommand.CommandInfo t_commandInfo = new GoogleGameCenterConnect.ViewBoardCommand.CommandInfo ();
			t_commandInfo.vBoardType = "leader";
			t_commandInfo.vID = _id;
			t_commandInfo.vIsAll = _isAll;
			
			
			DevicePluginStream.CommandStreamWrap t_commandStreamWrap = DevicePluginStream.createCommandStreamWrap (0x60000000L, 0x60000004L, sFunction.objectToJson (t_commandInfo), true, reciver);
			t_commandStreamWrap.vfCaller = reciver;
			if (_caller != null) {
				vCommands.push (t_commandStreamWrap.vCommandID, _caller);
			}
			
			DevicePluginStream.shared ().onRequest (t_commandStreamWrap);
		}
		
		/// <summary>
		/// Equivalent to request("achievement", _id, _isAll, _caller).
		/// </summary>
		public static void requestAchievement (string _id, bool _isAll, Action<DevicePluginStream.ResponesStream, bool> _caller)
		{
			if (DevicePluginStream.shared () == null) {
				return;
			}
			
			GoogleGameCenterConnect.ViewBoardCommand.CommandInfo t_commandInfo = new GoogleGameCenterConnect.ViewBoardCommand.CommandInfo ();
			t_commandInfo.vBoardType = "achievement";
			t_commandInfo.vID = _id;
			t_commandInfo.vIsAll = _isAll;
			
			
			DevicePluginStream.CommandStreamWrap t_commandStreamWrap = DevicePluginStream.createCommandStreamWrap (0x60000000L, 0x60000004L, sFunction.objectToJson (t_commandInfo), true, reciver);
			t_commandStreamWrap.vfCaller = reciver;
			if (_caller != null) {
				vCommands.push (t_commandStreamWrap.vCommandID, _caller);
			}
			
			DevicePluginStream.shared ().onRequest (t_commandStreamWrap);
		}
		
		
		/// <summary>
		/// Reports a bool result the same way as the other bool-returning classes here, against
		/// this class's own map.
		/// </summary>
		private static void reciver (DevicePluginStream.ResponesStream _responesStream)
		{
			if (vCommands.isExist (_responesStream.vCommandID)) {
				
				if (_responesStream.vIsSuccess) {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, System.Boolean.Parse (_responesStream.vValue));
				} else {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, false);
				}
				
				vCommands.remove (_responesStream.vCommandID);
			}
		}
		
		
		
		/// <summary>
		/// One map serves all three request methods, because they all register here and share
		/// reciver.
		/// </summary>
		private static rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, bool>> vCommands = new rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, bool>> ();
		
	}

	
	
	
	
	/// <summary>
	/// Sends save-game fields to the plugin as JSON and gets a bool back. Save data and cover image
	/// travel as strings, so any binary content has to be in text form already when the caller
	/// passes it.
	/// </summary>
	public class GameDataSaveCommand
	{
		
		
		public class CommandInfo
		{
			public bool vIsViewUI = false;
			public string vTitleName = System.String.Empty;
			public string vSaveName = System.String.Empty;
			public string vSaveDesc = System.String.Empty;
			public string vSaveData = System.String.Empty;
			public string vCoverImageData = System.String.Empty;
			
			public CommandInfo ()
			{
			}
		}
		
		/// <summary>
		/// All six arguments are copied as given; _isViewUI is forwarded to the plugin along with
		/// the rest.
		/// </summary>
		public static void request (bool _isViewUI, string _titleName, string _saveName, string _saveDesc, string _saveData, string _coverImageData, Action<DevicePluginStream.ResponesStream, bool> _caller)
		{
			if (DevicePluginStream.shared () == null) {
				return;
			}
			
			GoogleGameCenterConnect.GameDataSaveCommand.CommandInfo t_commandInfo = new GoogleGameCenterConnect.GameDataSaveCommand.CommandInfo ();
			t_commandInfo.vIsViewUI = _isViewUI;
			t_commandInfo.vTitleName = _titleName;
			t_commandInfo.vSaveName = _saveName;
			t_commandInfo.vSaveDesc = _saveDesc;
			t_commandInfo.vSaveData = _saveData;
			t_commandInfo.vCoverImageData = _coverImageData;
			
			
			// Second value 0x60000005L. Because vSaveData and vCoverImageData are included in
			// full, the payload's size grows with both.
			DevicePluginStream.CommandStreamWrap t_commandStreamWrap = DevicePluginStream.createCommandStreamWrap (0x60000000L, 0x60000005L, sFunction.objectToJson (t_commandInfo), true, reciver);
			t_commandStreamWrap.vfCaller = reciver;
			if (_caller != null) {
				vCommands.push (t_commandStreamWrap.vCommandID, _caller);
			}
			
			DevicePluginStream.shared ().onRequest (t_commandStreamWrap);
		}
		
		
		/// <summary>
		/// Parses the plugin's answer into a bool on success and passes false on failure, then
		/// drops the entry.
		/// </summary>
		private static void reciver (DevicePluginStream.ResponesStream _responesStream)
		{
			if (vCommands.isExist (_responesStream.vCommandID)) {
				
				if (_responesStream.vIsSuccess) {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, System.Boolean.Parse (_responesStream.vValue));
				} else {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, false);
				}
				
				vCommands.remove (_responesStream.vCommandID);
			}
		}
		
		
		/// <summary>
		/// Callbacks waiting for save results.
		/// </summary>
		private static rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, bool>> vCommands = new rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, bool>> ();
		
	}

	
	
	
	
	
	/// <summary>
	/// Requests saved-game data and delivers it as a NativeDefine.GameDataResponeInfo instead of a
	/// bool, so its map holds callbacks of that type.
	/// </summary>
	public class GameDataLoadCommand
	{
		
		
		/// <summary>
		/// Only identifies the save; the data itself comes back in the reply.
		/// </summary>
		public class CommandInfo
		{
			public bool vIsViewUI = false;
			public string vTitleName = System.String.Empty;
			public string vSaveName = System.String.Empty;
			
			public CommandInfo ()
			{
			}
		}
		
		/// <summary>
		/// The callback receives null instead of an object when the plugin reports failure, so
		/// callers have to check for null before reading fields.
		/// </summary>
		public static void request (bool _isViewUI, string _titleName, string _saveName, Action<DevicePluginStream.ResponesStream, NativeDefine.GameDataResponeInfo> _caller)
		{
			if (DevicePluginStream.shared () == null) {
				return;
			}
			
			GoogleGameCenterConnect.GameDataLoadCommand.CommandInfo t_commandInfo = new GoogleGameCenterConnect.GameDataLoadCommand.CommandInfo ();
			t_commandInfo.vIsViewUI = _isViewUI;
			t_commandInfo.vTitleName = _titleName;
			t_commandInfo.vSaveName = _saveName;
			
			
			DevicePluginStream.CommandStreamWrap t_commandStreamWrap = DevicePluginStream.createCommandStreamWrap (0x60000000L, 0x60000006L, sFunction.objectToJson (t_commandInfo), true, reciver);
			t_commandStreamWrap.vfCaller = reciver;
			if (_caller != null) {
				vCommands.push (t_commandStreamWrap.vCommandID, _caller);
			}
			
			DevicePluginStream.shared ().onRequest (t_commandStreamWrap);
		}
		
		
		private static void reciver (DevicePluginStream.ResponesStream _responesStream)
		{
			if (vCommands.isExist (_responesStream.vCommandID)) {
				
				if (_responesStream.vIsSuccess) {
					// On success vValue is parsed with jsonToClass into GameDataResponeInfo, whose
					// fields match GameDataSaveCommand.CommandInfo name for name.
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, sFunction.jsonToClass<NativeDefine.GameDataResponeInfo> (_responesStream.vValue));
				} else {
					vCommands.get (_responesStream.vCommandID).Invoke (_responesStream, null);
				}
				
				vCommands.remove (_responesStream.vCommandID);
			}
		}
		
		
		/// <summary>
		/// Typed for GameDataResponeInfo callbacks, unlike the bool maps of the other classes.
		/// </summary>
		private static rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, NativeDefine.GameDataResponeInfo>> vCommands = new rennotia.MapSafe<System.Int64, System.Action<DevicePluginStream.ResponesStream, NativeDefine.GameDataResponeInfo>> ();
		
	}

}
