/*
 * Generic singleton component that brokers requests between game code and a native device bridge.
 * onRequest registers a command under its ID and queues it. A coroutine started in init empties
 * that queue every frame into the virtual onRequestDevice, which platform subclasses override to
 * send the command out. Native replies come into onReciver as JSON, are parsed and queued. The
 * same coroutine matches each reply to its command by ID, calls the command's callback and forgets
 * both. While any command flagged as locking still waits for its reply, new requests are rejected
 * and UI events stay locked.
 */
using UnityEngine;
using System;
using System.Collections;
using rennotia;
using global;
using constant;
using define;

public class DevicePlugIn<T> : SingletonObject<T> where T : class, IDevicePlugIn
{
	//define
	MapSafe<long, DevicePluginStream.CommandStreamWrap> 				vCommandStreamWraps 				= new MapSafe<long, DevicePluginStream.CommandStreamWrap>();

	/// <summary>
	/// Locking commands still waiting for a reply; isLock is true whenever this holds any entry.
	/// </summary>
	MapSafe<long, DevicePluginStream.CommandStreamWrap> 				vCommandStreamWrapLocks 			= new MapSafe<long, DevicePluginStream.CommandStreamWrap>();

	MapSafe<long, DevicePluginStream.ResponesStream> 					vResponesStreams 					= new MapSafe<long, DevicePluginStream.ResponesStream>();

	/// <summary>
	/// Commands accepted this frame and waiting for the coroutine's next send pass.
	/// </summary>
	Vector<DevicePluginStream.CommandStreamWrap> 						vCommandStreamWrapQueue				= new Vector<DevicePluginStream.CommandStreamWrap>();

	/// <summary>
	/// Parsed replies waiting for the next dispatch pass, so callbacks run in the coroutine and not
	/// inside onReciver.
	/// </summary>
	Vector<DevicePluginStream.ResponesStream> 							vResponesStreamQueue				= new Vector<DevicePluginStream.ResponesStream>();

	//===============================================================
	//function
	public void Awake()
	{
		init();
	}
	
	public void OnDestroy()
	{
		destroy();
	}

	public bool isLock
	{
		get
		{
			return !(0 == vCommandStreamWrapLocks.count);
		}
	}

	public virtual void init()
	{
		gameObject.name															= "DevicePlugIn";
		vCommandStreamWraps.allRemove();
		vCommandStreamWrapLocks.allRemove();
		vResponesStreams.allRemove();
		vCommandStreamWrapQueue.allRemove();
		vResponesStreamQueue.allRemove();

		// The loop runs once per frame for as long as the coroutine lives. init empties every map
		// and queue first, so a re-init starts clean.
		StartCoroutine(onUpdate());

		// DEBUG
		DeviceConfigConnect.DebugCommand.request(sValue.gDebug);
	}

	public virtual void destroy()
	{
		vCommandStreamWraps.allRemove();
		vCommandStreamWrapLocks.allRemove();
		vResponesStreams.allRemove();
		vCommandStreamWrapQueue.allRemove();
		vResponesStreamQueue.allRemove();
	}
	
	IEnumerator onUpdate()
	{
		while(true)
		{
			onUpdateCommandStream();
			onUpdateResponesStream();
			yield return null;
		}
	}
	
	void onUpdateCommandStream()
	{
		// A null from frontPop means the queue is empty, so every queued command is sent in the
		// same frame.
		DevicePluginStream.CommandStreamWrap iCommandStreamWrap					= vCommandStreamWrapQueue.frontPop();
		while(null != iCommandStreamWrap)
		{
			onRequestDevice(iCommandStreamWrap);
			iCommandStreamWrap													= vCommandStreamWrapQueue.frontPop();
		}
	}

	public virtual void onRequestDevice(DevicePluginStream.CommandStreamWrap _commandStreamWrap)
	{
		sFunction.debugLog(string.Format("onRequestDevice = {0}", _commandStreamWrap.vCommandStream.vValue));
	}
	
	void onUpdateResponesStream()
	{
		DevicePluginStream.ResponesStream iResponesStream						= vResponesStreamQueue.frontPop();
		while(null != iResponesStream)
		{
			onUpdateResponesStream(iResponesStream);
			iResponesStream														= vResponesStreamQueue.frontPop();
		}
	}
	
	void onUpdateResponesStream(DevicePluginStream.ResponesStream _responesStream)
	{
		// A reply whose ID has no registered command is only logged, and its entry in
		// vResponesStreams is kept.
		if(true == vCommandStreamWraps.isExist(_responesStream.vCommandID))
		{
			sFunction.debugLog(string.Format("onUpdateResponesStream = {0}", _responesStream.vValue));
			DevicePluginStream.CommandStreamWrap iCommandStreamWrap				= vCommandStreamWraps.get(_responesStream.vCommandID);
			// The callback is optional; the command and reply are forgotten either way.
			if(null != iCommandStreamWrap.vfCaller)
			{
				iCommandStreamWrap.vfCaller(_responesStream);
			}

			vCommandStreamWraps.remove(_responesStream.vCommandID);
			vResponesStreams.remove(_responesStream.vCommandID);
		}
		else
		{
			sFunction.debugLog(string.Format("onUpdateResponesStream Exist CommandStreamWrap"));
		}
	}

	public virtual void onRequest(DevicePluginStream.CommandStreamWrap _commandStreamWrap)
	{
		// While a locking command waits, every new request is dropped without notice, locking or
		// not.
		if(true == isLock)
		{
			return;
		}

		if(null == _commandStreamWrap)
		{
			return;
		}

		try
		{
			if(false == vCommandStreamWraps.isExist(_commandStreamWrap.vCommandID))
			{
				vCommandStreamWraps.push(_commandStreamWrap.vCommandID, _commandStreamWrap);
				// Not sent here; the coroutine sends it on its next pass.
				vCommandStreamWrapQueue.push(_commandStreamWrap);

				if(true == _commandStreamWrap.vIsLock)
				{
					vCommandStreamWrapLocks.push(_commandStreamWrap.vCommandID, _commandStreamWrap);
				}

				// Locks UI with this component as owner; onReciver unlocks with the same owner
				// once no locking command is left.
				if(true == isLock)										
				{
					LayerMgr.instance.lockUIEvent(this);
				}
			}
			else
			{
				sFunction.debugLog(string.Format("Exist CommandStreamWrap"));
			}
		}
		catch(Exception e)
		{
			sFunction.debugLog(string.Format("Error onRequest CommandStreamWrap = {0}", e.ToString()));
		}
		finally
		{
		}
	}

	public virtual void onReciver(string _value)
	{
		try
		{
			// If parsing throws, the catch only logs it. The reply is lost, and any lock its
			// command held stays in place.
			DevicePluginStream.ResponesStream iResponesStream					= utillity.sFunction.jsonToClass<DevicePluginStream.ResponesStream>(_value);
			vResponesStreams.push(iResponesStream.vCommandID, iResponesStream);
			vResponesStreamQueue.push(iResponesStream);
			vCommandStreamWrapLocks.remove(iResponesStream.vCommandID);

			// Runs on every reply once no lock remains, including replies to non-locking commands.
			if(false == isLock)
			{
				LayerMgr.instance.unLockUIEvent(this);
			}

			if(true == iResponesStream.vIsError)
			{
				sFunction.debugLog(iResponesStream.vValue);
			}
		}
		catch(Exception e)
		{
			sFunction.debugLog(string.Format("Error onReciver _value = {0}", e.ToString()));
		}
		finally
		{
		}
	}
}
