/*
 * Parses a newline-separated resource list and hands each entry to one of two virtual hooks that
 * subclasses override. Each entry is category:code:idx, with an optional fourth field. The entry
 * goes to the spread hook only when that field is exactly "true".
 */
using UnityEngine;
using System;
using rennotia;
using global;
using constant;
using define;
using utillity;

namespace behavior
{
	public class ActionRoot : Action
	{
		//============================================================
		//declare
		protected Vector3			 				vOffset 						= Vector3.zero;
		protected Vector3									vRotation 						= Vector3.zero;
		protected Vector3									vScale 							= Vector3.zero;

		//============================================================
		//function
		public void 				onResourcesParser(string _parser)
		{
			if(true == sFunction.isEmpty(_parser))
			{
				return;
			}

			string[] iParser											= Parser.parserFromSplit(_parser, "\n");
			if(null != iParser)
			{
				for(int i = 0; i < iParser.Length; ++i)
				{
					// Every line needs at least three colon-separated fields, or the index reads
					// below throw. "gft:a1:7" goes to the non-spread hook with idx 7, and
					// "gft:a1:7:true" goes to the spread hook.
					string[] iString									= Parser.parserFromSplit(iParser[i], ":");
					string iCategory									= iString[0];
					string iCode										= iString[1];
					string iIdx											= iString[2];
					
					// With no fourth field, or with any text other than "true" there, the entry
					// counts as not spread.
					string iIsSpread									= "false";
					if(4 == iString.Length)
					{
						iIsSpread										= iString[3];
					}
					
					if(true == iIsSpread.Equals("true"))
					{
						// ulong.Parse throws on an idx that is empty, non-numeric or negative, and
						// that ends the loop for the remaining lines.
						onSpreadResourcesParser(iCategory, iCode, ulong.Parse(iIdx));
					}
					else
					{
						onNoneSpreadResourcesParser(iCategory, iCode, ulong.Parse(iIdx));
					}
				}
			}
		}

		//============================================================
		public virtual void			onSpreadResourcesParser(string _category, string _code, ulong _idx)
		{
		}

		public virtual void 		onNoneSpreadResourcesParser(string _category, string _code, ulong _idx)
		{
			switch(_category)
			{
			case "gft":
				break;
			case "get":
				break;
			}
		}
	}
}
