/*
 * Builds pooled behavior commands and numbered actions for the state machine, and turns
 * "none"-aware strings into vectors. Each factory method takes an instance from the singleton
 * ClassObjectPool with pop<T>() and, for commands, calls onStart with the matching member of the
 * ICommandAction plus any parsed string arguments. The createBehaviorCommand overloads differ only
 * in how many string arguments they accept, and so in which command types they can build. Inputs
 * they don't recognise yield null rather than an exception, but malformed strings passed to
 * bool.Parse or float.Parse do throw.
 */
using System;
using UnityEngine;
using rennotia;
using utillity;
using ClassObjectPool;
using behavior;

namespace behavior
{
	/// <summary>
	/// Static helpers only; the empty instance constructor exists alongside the inherited
	/// global.sFunction helpers.
	/// </summary>
	public class sFunction : global.sFunction
	{
		public sFunction()
		{
			
		}

		/// <summary>
		/// Builds the commands that need no string argument: doDeath, doDamage and doReturn. Any
		/// other type, including doLoadResource or doAnimation, falls through the switch and
		/// returns null.
		/// </summary>
		public static BehaviorCommand createBehaviorCommand(BehaviorCommandType _behaviorCommandType, ICommandAction _comand)
		{
			// A null target returns before anything is popped, so no pooled object is taken and
			// left uninitialised.
			if(null == _comand)
				return null;

			BehaviorCommand rvalue = null;

			switch(_behaviorCommandType)
			{
			case BehaviorCommandType.doDeath:
			{
				// The object comes from the shared pool, so onStart must fully set its state;
				// earlier use of the same instance may have left values behind.
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doDeath>();
				tCommand.onStart(_comand.doDeath);
				rvalue = tCommand;
			}
				break;
			case BehaviorCommandType.doDamage:
			{
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doDamage>();
				// With no string to read, the damage flag is always false here; the string
				// overloads are the only way to pass true.
				tCommand.onStart(_comand.doDamage, false);
				rvalue = tCommand;
			}
				break;
			case BehaviorCommandType.doReturn:
			{
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doReturn>();
				tCommand.onStart(_comand.doReturn);
				rvalue = tCommand;
			}
				break;
			}

			// Null when the type has no case in this overload's switch.
			return rvalue;
		}

		/// <summary>
		/// Adds the cases that need one string: value1 names the resource for doLoadResource and is
		/// the argument for doRandomAniamtion. doAnimation needs two strings, so it has no case
		/// here and returns null.
		/// </summary>
		public static BehaviorCommand createBehaviorCommand(BehaviorCommandType _behaviorCommandType, string value1, ICommandAction _comand)
		{
			if(null == _comand)
				return null;
			
			BehaviorCommand rvalue = null;
			
			switch(_behaviorCommandType)
			{
			case BehaviorCommandType.doLoadResource:
			{
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doLoadResource>();
				tCommand.onStart(_comand.doLoadResource, value1);
				rvalue = tCommand;
			}
				break;
			case BehaviorCommandType.doRandomAniamtion:
			{
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doRandomAniamtion>();
				tCommand.onStart(_comand.doRandomAniamtion, value1);
				rvalue = tCommand;
			}
				break;
			case BehaviorCommandType.doDeath:
			{
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doDeath>();
				tCommand.onStart(_comand.doDeath);
				rvalue = tCommand;
			}
				break;
			case BehaviorCommandType.doDamage:
			{
				// An empty or null value1 leaves the flag false. Otherwise bool.Parse accepts
				// "true" or "false" in any letter case, so "True" gives true, while "1" or "yes"
				// throws FormatException.
				var tValue = false;
				if(false == string.IsNullOrEmpty(value1))
				{
					tValue = bool.Parse(value1);
				}

				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doDamage>();
				tCommand.onStart(_comand.doDamage, tValue);
				rvalue = tCommand;
			}
				break;
			// doDeath and doReturn ignore value1, so these cases behave exactly as in the
			// one-argument overload.
			case BehaviorCommandType.doReturn:
			{
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doReturn>();
				tCommand.onStart(_comand.doReturn);
				rvalue = tCommand;
			}
				break;
			}
			
			return rvalue;
		}

		/// <summary>
		/// Like the one-string overload, plus doAnimation, which is the only case that reads
		/// value2; every other case reads value1 at most.
		/// </summary>
		public static BehaviorCommand createBehaviorCommand(BehaviorCommandType _behaviorCommandType, string value1, string value2, ICommandAction _comand)
		{
			if(null == _comand)
				return null;
			
			BehaviorCommand rvalue = null;

			switch(_behaviorCommandType)
			{
			case BehaviorCommandType.doLoadResource:
			{
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doLoadResource>();
				tCommand.onStart(_comand.doLoadResource, value1);
				rvalue = tCommand;
			}
				break;
			case BehaviorCommandType.doRandomAniamtion:
			{
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doRandomAniamtion>();
				tCommand.onStart(_comand.doRandomAniamtion, value1);
				rvalue = tCommand;
			}
				break;
			// The enum member is doAnimation, but the pooled type and the ICommandAction member
			// are spelled doAniamtion; both names must stay as written to match their
			// declarations.
			case BehaviorCommandType.doAnimation:
			{
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doAniamtion>();
				tCommand.onStart(_comand.doAniamtion, value1, value2);
				rvalue = tCommand;
			}
				break;
			case BehaviorCommandType.doDeath:
			{
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doDeath>();
				tCommand.onStart(_comand.doDeath);
				rvalue = tCommand;
			}
				break;
			// Same parsing rule as the one-string overload: an empty value1 means false, and a
			// non-boolean text throws.
			case BehaviorCommandType.doDamage:
			{
				var tValue = false;
				if(false == string.IsNullOrEmpty(value1))
				{
					tValue = bool.Parse(value1);
				}
				
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doDamage>();
				tCommand.onStart(_comand.doDamage, tValue);
				rvalue = tCommand;
			}
				break;
			case BehaviorCommandType.doReturn:
			{
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doReturn>();
				tCommand.onStart(_comand.doReturn);
				rvalue = tCommand;
			}
				break;
			}
			
			return rvalue;
		}

		/// <summary>
		/// Handles the same command types as the two-string overload, with the same string
		/// positions: value1 for the single-argument commands, and value1 and value2 for
		/// doAnimation.
		/// </summary>
		public static BehaviorCommand createBehaviorCommand(BehaviorCommandType _behaviorCommandType, string value1, string value2, string value3, ICommandAction _comand)
		{
			if(null == _comand)
				return null;
			
			BehaviorCommand rvalue = null;
			
			switch(_behaviorCommandType)
			{
			case BehaviorCommandType.doLoadResource:
			{
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doLoadResource>();
				tCommand.onStart(_comand.doLoadResource, value1);
				rvalue = tCommand;
			}
				break;
			case BehaviorCommandType.doRandomAniamtion:
			{
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doRandomAniamtion>();
				tCommand.onStart(_comand.doRandomAniamtion, value1);
				rvalue = tCommand;
			}
				break;
			case BehaviorCommandType.doAnimation:
			{
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doAniamtion>();
				tCommand.onStart(_comand.doAniamtion, value1, value2);
				rvalue = tCommand;
			}
				break;
			case BehaviorCommandType.doDeath:
			{
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doDeath>();
				tCommand.onStart(_comand.doDeath);
				rvalue = tCommand;
			}
				break;
			// The flag again comes from value1 only, so "true" in value2 does not change it.
			case BehaviorCommandType.doDamage:
			{
				var tValue = false;
				if(false == string.IsNullOrEmpty(value1))
				{
					tValue = bool.Parse(value1);
				}
				
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doDamage>();
				tCommand.onStart(_comand.doDamage, tValue);
				rvalue = tCommand;
			}
				break;
			case BehaviorCommandType.doReturn:
			{
				var tCommand = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<doReturn>();
				tCommand.onStart(_comand.doReturn);
				rvalue = tCommand;
			}
				break;
			}
			
			return rvalue;
		}

		/// <summary>
		/// Maps a numeric action id to its pooled action instance. For example, 20005 pops an
		/// Action20005 and 51008 pops an Action51008. An id with no branch, such as 0 or 99, skips
		/// every branch and returns null. The pool is not touched in that case.
		/// </summary>
		public static ActionRoot createAction(ulong _idx)
		{
			ActionRoot tRvalue = null;

			// Ids are matched one by one in this chain. Adding an action means adding both a
			// branch here and a matching type for the pool to pop.
			if(1 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action001>();
			}
			else if(11001 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action11001>();
			}
			else if(11002 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action11002>();
			}
			else if(11003 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action11003>();
			}
			else if(11004 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action11004>();
			}
			else if(11005 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action11005>();
			}
			else if(20001 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action20001>();
			}
			else if(20002 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action20002>();
			}
			else if(20003 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action20003>();
			}
			else if(20004 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action20004>();
			}
			else if(20005 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action20005>();
			}
			else if(20006 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action20006>();
			}
			else if(20007 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action20007>();
			}
			else if(20008 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action20008>();
			}
			else if(20009 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action20009>();
			}
			else if(20010 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action20010>();
			}
			else if(20011 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action20011>();
			}
			else if(20012 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action20012>();
			}
			else if(21001 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action21001>();
			}
			else if(21002 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action21002>();
			}
			else if(21003 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action21003>();
			}
			else if(21004 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action21004>();
			}
			else if(21005 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action21005>();
			}
			else if(21006 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action21006>();
			}
			else if(21007 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action21007>();
			}
			else if(21008 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action21008>();
			}
			else if(21009 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action21009>();
			}
			else if(21010 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action21010>();
			}
			else if(30001 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action30001>();
			}
			else if(30002 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action30003>();
			}
			else if(30003 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action30002>();
			}
			else if(30004 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action30004>();
			}
			else if(30005 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action30005>();
			}
			else if(30006 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action30006>();
			}
			else if(30007 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action30007>();
			}
			else if(30008 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action30008>();
			}
			else if(31001 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action31001>();
			}
			else if(31002 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action31002>();
			}
			else if(40001 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action40001>();
			}
			else if(40002 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action40002>();
			}
			else if(40003 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action40003>();
			}
			else if(40004 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action40004>();
			}
			else if(40005 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action40005>();
			}
			else if(50001 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action50001>();
			}
			else if(50002 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action50002>();
			}
			else if(50003 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action50003>();
			}
			else if(50004 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action50004>();
			}
			else if(50101 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action50101>();
			}
			else if(50102 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action50102>();
			}
			else if(51001 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action51001>();
			}
			else if(51002 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action51002>();
			}
			else if(51003 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action51003>();
			}
			else if(51004 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action51004>();
			}
			else if(51005 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action51005>();
			}
			else if(51006 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action51006>();
			}
			else if(51007 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action51007>();
			}
			else if(51008 == _idx)
			{
				tRvalue = SingletonObject<ClassObjectPool.ClassObjectPool>.instance.pop<Action51008>();
			}
			
			// Null when no branch matched, so callers must check before using the action.
			return tRvalue;
		}

		/// <summary>
		/// Treats null, "" and the exact string "none" as empty. The comparison is ordinal and
		/// case-sensitive, so "None" or " none" count as values.
		/// </summary>
		public static bool isEmpty(string _value)
		{
			if(true == string.IsNullOrEmpty(_value))
				return true;
			
			// "none" is the text value these helpers use for "no value", so it is checked after
			// the null and empty test.
			if(true == _value.Equals("none"))
				return true;

			return false;
		}

		/// <summary>
		/// Parses text of the form "x:y:z" into a Vector3. For example, "1.5:0:-2" gives (1.5, 0,
		/// -2). Null, "", "none" or a different number of parts returns the shared empty vector
		/// instead.
		/// </summary>
		public static Vector3 toVector3(string _value)
		{
			if(true == string.IsNullOrEmpty(_value))
				return @global.sValue.gEmptyVector3;
			
			if(true == _value.Equals("none"))
				return @global.sValue.gEmptyVector3;

			// Splits on ':' only, so a comma-separated value such as "1,2,3" stays as one part and
			// fails the length check below.
			var tParserList = utillity.Parser.parserFromSplit(_value, ":");
			// Exactly three parts are required; "1:2" and "1:2:3:4" both fall back to the empty
			// vector.
			if(null == tParserList || 3 != tParserList.Length)
			{
				return @global.sValue.gEmptyVector3;
			}

			var tReturn = Vector3.zero;
			// InvariantCulture makes '.' the decimal separator on every device locale, so "0.5"
			// always parses as one half. A part that isn't a number, such as "a", throws
			// FormatException rather than falling back.
			tReturn.x = float.Parse(tParserList[0], System.Globalization.CultureInfo.InvariantCulture);
			tReturn.y = float.Parse(tParserList[1], System.Globalization.CultureInfo.InvariantCulture);
			tReturn.z = float.Parse(tParserList[2], System.Globalization.CultureInfo.InvariantCulture);

			return tReturn;
		}

		/// <summary>
		/// Parses "x:y" into a Vector2, with the same empty-value rules as toVector3. The fallback
		/// is the shared empty Vector3, which C# converts implicitly to a Vector2 holding only its
		/// x and y.
		/// </summary>
		public static Vector2 toVector2(string _value)
		{
			// The fallback gives the same result whether the input is null, empty, "none" or too
			// short.
			if(true == string.IsNullOrEmpty(_value))
				return @global.sValue.gEmptyVector3;
			
			if(true == _value.Equals("none"))
				return @global.sValue.gEmptyVector3;
			
			var tParserList = utillity.Parser.parserFromSplit(_value, ":");
			// At least two parts are needed, and any beyond two are ignored. For example, "3:4:9"
			// gives (3, 4), while "3" returns the fallback.
			if(null == tParserList || 2 > tParserList.Length)
			{
				return @global.sValue.gEmptyVector3;
			}
			
			// Starting from Vector2.zero means both components are assigned by the parses below.
			var tReturn = Vector2.zero;
			tReturn.x = float.Parse(tParserList[0], System.Globalization.CultureInfo.InvariantCulture);
			tReturn.y = float.Parse(tParserList[1], System.Globalization.CultureInfo.InvariantCulture);

			return tReturn;
		}
	}
}
