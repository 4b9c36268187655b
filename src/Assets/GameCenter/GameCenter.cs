/*
 * Wraps a native game-services connector in static calls for login, leaderboard score submission,
 * leaderboard display and cloud save and load. Each request sends a command, and its response
 * comes back through the matching recive* method. That method updates shared static state and
 * passes the result to a caller's callback, held in a single static slot per kind of request.
 * Login has to succeed first. Every leaderboard, save and load request returns silently while
 * isLogin is false, and then no callback ever runs.
 */
using UnityEngine;

using static DevicePluginStream;
using static NativeDefine;

using NativeSender = GoogleGameCenterConnect;

namespace GameCenter
{
	public class GameCenter
	{
		public static string gScoreRank		= "LEADERBOARD_ID_SCORE";
		public static string gStageRank		= "LEADERBOARD_ID_STAGE";
		public static string gKilledMonstersRank = "LEADERBOARD_ID_KILLED_MONSTERS";
		public static string gUserLevel 			= "LEADERBOARD_ID_USER_LEVEL";

		public static string gBossMode01ScoreRank	= "LEADERBOARD_ID_BOSS_MODE_01";
		public static string gBossMode02ScoreRank	= "LEADERBOARD_ID_BOSS_MODE_02";
		public static string gBossMode03ScoreRank	= "LEADERBOARD_ID_BOSS_MODE_03";
		public static string gBossMode04ScoreRank	= "LEADERBOARD_ID_BOSS_MODE_04";
		public static string gBossMode05ScoreRank	= "LEADERBOARD_ID_BOSS_MODE_05";
		public static string gBossMode06ScoreRank	= "LEADERBOARD_ID_BOSS_MODE_06";
		public static string gBossMode07ScoreRank	= "LEADERBOARD_ID_BOSS_MODE_07";
		public static string gBossMode08ScoreRank	= "LEADERBOARD_ID_BOSS_MODE_08";
		public static string gBossMode09ScoreRank	= "LEADERBOARD_ID_BOSS_MODE_09";
		public static string gBossMode10ScoreRank	= "LEADERBOARD_ID_BOSS_MODE_10";
		public static string gBossMode11ScoreRank	= "LEADERBOARD_ID_BOSS_MODE_11";
		public static string gBossMode12ScoreRank	= "LEADERBOARD_ID_BOSS_MODE_12";
		public static string gBossMode13ScoreRank	= "LEADERBOARD_ID_BOSS_MODE_13";
		public static string gBossMode14ScoreRank	= "LEADERBOARD_ID_BOSS_MODE_14";
		public static string gBossMode15ScoreRank	= "LEADERBOARD_ID_BOSS_MODE_15";	


		/// <summary>
		/// Set only by reciveLogin from the login response, and checked by every other request
		/// before it sends anything.
		/// </summary>
		private static bool gIsLogin = false;
		public static bool isLogin { get { return gIsLogin; } }

		private static System.Action<bool> vFnLogin;
		/// <summary>
		/// A second call made while an earlier callback is still pending is dropped, so only the
		/// first caller hears the result of that login round trip.
		/// </summary>
		public static void requestLogin(System.Action<bool> _caller)
		{
			if ( vFnLogin != null)
				return;
			
			vFnLogin = _caller;

			NativeSender.LoginCommand.request
			( 
				true,
				reciveLogin
			);
		}

		/// <summary>
		/// Sends the same login command without registering a callback. A callback left pending by
		/// the other overload still receives this response.
		/// </summary>
		public static void requestLogin()
		{
			NativeSender.LoginCommand.request
			( 
				true,
				reciveLogin
			);
		}


		public static void reciveLogin( ResponesStream _responesStream, bool _value)
		{
			gIsLogin = _value;
			if ( vFnLogin != null)
			{
				// The slot is cleared before the callback runs, so the callback can start a new
				// login. Clearing it afterwards would wipe a callback registered from inside it.
				System.Action<bool> callback = vFnLogin;
				vFnLogin = null;
				callback(_value);
			}
		}

		/// <summary>
		/// One slot shared by both submit overloads, so a newer submission replaces a callback
		/// still waiting on an earlier response.
		/// </summary>
		private static System.Action<bool> 				vFnLeaderboard;
		public static void requestLeaderboardSocre( string _leaderBoardID, string _valueType, string _value)
		{		
			if ( gIsLogin == false)
				return;

			// Cleared so that a callback left from an earlier submission isn't fired by this
			// response.
			vFnLeaderboard = null;

			NativeSender.SubmitSocreCommand.request
			(
				_leaderBoardID, 
				_valueType, 
				_value, 
				reciveLeaderboardSocre
			);
		}

		public static void requestLeaderboardSocre( string _leaderBoardID, string _valueType, string _value, System.Action<bool> _caller)
		{		
			if ( gIsLogin == false)
				return;

			vFnLeaderboard = _caller;

			NativeSender.SubmitSocreCommand.request
			(
				_leaderBoardID, 
				_valueType, 
				_value, 
				reciveLeaderboardSocre
			);
		}

		public static void reciveLeaderboardSocre( ResponesStream _responesStream, bool _value)
		{
			if ( vFnLeaderboard != null)
			{
				System.Action<bool> callback = vFnLeaderboard;
				vFnLeaderboard = null;
				callback(_value);
			}
		}

		public static void requestLeaderboardView( string _leaderBoardID, bool _isAll)
		{		
			if ( gIsLogin == false)
				return;

			NativeSender.ViewBoardCommand.requestLeader 
			(
				_leaderBoardID,
				_isAll,
				reciveLeaderboardView
			);
		}

		public static void reciveLeaderboardView( ResponesStream _responesStream, bool _value)
		{
		}

		public static void requestSave(bool _isViewUI, string _titleName, string _saveName, string _saveDesc, string _saveData, string _coverImageData, System.Action<ResponesStream, bool> _caller)
		{
			if ( gIsLogin == false)
				return;

			NativeSender.GameDataSaveCommand.request
			(
				true,
				_titleName,
				_saveName,
				_saveDesc,
				_saveData,
				string.Empty,
				_caller
			);
		}

		public static System.Action<string> vFnLoadData;
		/// <summary>
		/// Unlike the leaderboard calls, a load is refused while another load's callback is still
		/// pending.
		/// </summary>
		public static void requestLoad(bool _isViewUI, string _titleName, string _saveName, System.Action<string> _caller)
		{
			if ( gIsLogin == false)
				return;

			if ( vFnLoadData != null)
				return ;

			vFnLoadData = _caller;

			NativeSender.GameDataLoadCommand.request
			(
				true,
				_titleName,
				_saveName,
				reciveGameDataLoad
			);
		}

		public static void reciveGameDataLoad(ResponesStream _stream, GameDataResponeInfo _responeInfo)
		{
			// Stays empty when the response reports failure, so the callback gets an empty string
			// rather than earlier data.
			string gameData = string.Empty;

			if ( _stream.vIsSuccess)
				gameData = _responeInfo.vSaveData;

			if ( vFnLoadData != null)
			{
				System.Action<string> callback = vFnLoadData;
				vFnLoadData = null;
				callback(gameData);
			}
			gameData = null;
			vFnLoadData = null;
		}
	}
}//end
