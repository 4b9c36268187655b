/*
 * Action001 is an ActionRoot subclass that adds nothing to the base parsing.
 */
using UnityEngine;

using rennotia;
using global;
using constant;
using define;
using utillity;

namespace behavior
{
	public class Action001 : ActionRoot
	{
	}
}
