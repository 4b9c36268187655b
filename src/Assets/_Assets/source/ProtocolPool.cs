/*
 * Tracks IProtocol objects by identity and applies connect, bind, unbind and update requests in
 * batches once per Update. Requests are queued by the public methods and processed in a fixed
 * order: connects, pending binds, unbinds, then update notifications. After that, the set of
 * identities disconnected this frame is cleared. Disconnect is the one immediate operation: it
 * tears down active and pending binds, notifies both sides and drops the protocol from the queues.
 * Binds become active only when both sides are connected, and an update from one protocol reaches
 * every protocol bound to it.
 */
using global;
using rennotia;
using utillity;

public class ProtocolPool : SingletonObject<ProtocolPool>
{
	public class ProtocolBind : Double<IProtocol, IProtocol>
	{
	}
	public interface IProtocol
	{
		ulong getIdentity ();

		void connect ();
		void bind (IProtocol _me, IProtocol _target);
		void unbind ();
		void unbind (IProtocol _me, IProtocol _target);
		void updateTarget (IProtocol _me, IProtocol _target);
		void disconnect (IProtocol _me, IProtocol _target);
		void disconnect ();
	}

	/// <summary>
	/// Connected protocols keyed by identity, and for each identity the set of protocols it is
	/// actively bound to; an empty set counts as no binds.
	/// </summary>
	private Map<ulong, IProtocol> vProtocols = new Map<ulong, IProtocol> (100);
	private Map<ulong, Set<IProtocol>> vProtocolBinds = new Map<ulong, Set<IProtocol>> (100);

	// connect
	private Vector<IProtocol> vConnects = new Vector<IProtocol> (100);
	/// <summary>
	/// Identities disconnected during the current frame. pushConnect refuses them, so a connect
	/// queued in the same frame as a disconnect is dropped. The set empties at the end of Update.
	/// </summary>
	private Set<ulong> vDisconnects = new Set<ulong> ();
	// protocol
	private Vector<IProtocol> vUpdates = new Vector<IProtocol> (100);
	// bind
	private Vector<IProtocol> vUnBinds = new Vector<IProtocol> (100);
	/// <summary>
	/// Pending bind requests keyed by identity. bind records each pair in both directions, so each
	/// side gets its own bind callback.
	/// </summary>
	private Map<ulong, Vector<IProtocol>> vBinds = new Map<ulong, Vector<IProtocol>> (100);

	public ProtocolPool ()
	{

	}
	public virtual void Awake ()
	{
		init ();
	}
	public virtual void OnDestroy ()
	{
		destroy ();
	}
	/// <summary>
	/// Connecting first lets a connect and a bind requested in the same frame take effect together.
	/// Because unbinds come after binds, a bind and an unbind in one frame end unbound.
	/// </summary>
	public virtual void Update ()
	{
		connectUpdate ();
		bindUpdate ();
		unBindUpdate ();
		protocolUpdate ();

		vDisconnects.allRemove ();
	}
	public virtual void LateUpdate ()
	{
	}
	public override void OnApplicationFocus (bool _FocusStatus)
	{
		base.OnApplicationFocus (_FocusStatus);
	}
	public override void OnApplicationPause (bool _PauseStatus)
	{
		base.OnApplicationPause (_PauseStatus);
	}
	public override void OnApplicationQuit ()
	{
		base.OnApplicationQuit ();
	}
	private void init ()
	{
	}
	private void destroy ()
	{
		vProtocols.allRemove ();
		vProtocolBinds.allRemove ();

		vConnects.allRemove ();

		vUpdates.allRemove ();

		vBinds.allRemove ();
		vUnBinds.allRemove ();

		vDisconnects.allRemove ();
	}

	public void connect (IProtocol _me)
	{
		if (_me == null) {
			return;
		}

		vConnects.push (_me);
	}
	public void disconnect (IProtocol _me)
	{
		if (_me == null) {
			return;
		}

		vDisconnects.push (_me.getIdentity ());
		removeDisconnect (_me);
	}

	private void connectUpdate ()
	{
		for (var i = 0; i < vConnects.count; i++) {
			pushConnect (vConnects.get (i));
		}

		vConnects.allRemove ();
	}
	/// <summary>
	/// The first protocol registered for an identity wins, and later ones with the same identity
	/// are ignored. Registration happens before connect() is called on the protocol.
	/// </summary>
	private void pushConnect (IProtocol _me)
	{
		if (_me == null) {
			return;
		}

		if (vDisconnects.isExist (_me.getIdentity ()) == true) {
			return;
		}

		if (vProtocols.isExist (_me.getIdentity ()) == true) {
			return;
		}

		vProtocols.push (_me.getIdentity (), _me);

		_me.connect ();
	}

	/// <summary>
	/// Pending binds are torn down as well as active ones: each pending partner and the protocol
	/// itself get unbind callbacks even though the bind was never confirmed. The protocol is taken
	/// out of every other pending list before disconnect() runs and its registration is dropped.
	/// </summary>
	private void removeDisconnect (IProtocol _me)
	{
		removeBind (_me);

		vConnects.remove (_me);
		vUpdates.remove (_me);
		vUnBinds.remove (_me);

		var _binds = vBinds.get (_me.getIdentity ());
		if (_binds != null) {
			var _Enumerator = _binds.vContainPtr.GetEnumerator ();
			while (_Enumerator.MoveNext ()) {
				var _target = _Enumerator.Current;
				_target.unbind (_target, _me);
				_me.unbind (_me, _target);
			}

			_binds.allRemove ();

			_me.unbind ();
		}

		vBinds.remove (_me.getIdentity ());
		var _BindEnumerator = vBinds.vContainPtr.GetEnumerator ();
		while (_BindEnumerator.MoveNext ()) {
			_binds = _BindEnumerator.Current.Value;
			if (_binds != null) {
				_binds.remove (_me);
			}
		}

		_me.disconnect ();

		vProtocols.remove (_me.getIdentity ());
	}
	private void removeConnect (IProtocol _me)
	{
		if (_me == null) {
			return;
		}

		removeDisconnect (_me);
	}
	private bool isExistConnect (IProtocol _me)
	{
		if (_me == null) {
			return false;
		}

		return vProtocols.isExist (_me.getIdentity ());
	}

	/// <summary>
	/// There is no connection check here; bindUpdate later discards requests whose sides are not
	/// connected.
	/// </summary>
	public void bind (IProtocol _me, IProtocol _target)
	{
		if (_me == null || _target == null) {
			return;
		}

		var _binds = vBinds.get (_me.getIdentity ());
		var _target_binds = vBinds.get (_target.getIdentity ());

		if (_binds == null) {
			_binds = vBinds.push (_me.getIdentity (), new Vector<IProtocol> ());
		}
		if (_target_binds == null) {
			_target_binds = vBinds.push (_target.getIdentity (), new Vector<IProtocol> ());
		}

		if (_binds.isExist (_target) == false) {
			_binds.push (_target);
		}
		if (_target_binds.isExist (_me) == false) {
			_target_binds.push (_me);
		}
	}
	public void unbind (IProtocol _me)
	{
		if (_me == null) {
			return;
		}
		if (vProtocols.isExist (_me.getIdentity ()) == false) {
			return;
		}

		if (vUnBinds.isExist (_me) == false) {
			vUnBinds.push (_me);
		}
	}
	/// <summary>
	/// A pending pair becomes active only when both sides are connected: pushBind records it and
	/// the owning side receives bind. Target lists are cleared whether or not they applied, so a
	/// bind whose partner connects in a later frame is lost.
	/// </summary>
	private void bindUpdate ()
	{
		var _BindIter = vBinds.vContainPtr.GetEnumerator ();
		while (_BindIter.MoveNext ()) {
			var _me = vProtocols.get (_BindIter.Current.Key);
			var _targets = _BindIter.Current.Value;

			if (isExistConnect (_me) == true) {
				if (_targets.count > 0) {
					for (var i = 0; i < _targets.count; ++i) {
						var _target = _targets.get (i);
						pushBind (_me, _target);
						if (isExistConnect (_target) == true) {
							_me.bind (_me, _target);
						}
					}
				}
			}
			_targets.allRemove ();
		}
	}
	private void unBindUpdate ()
	{
		for (var i = 0; i < vUnBinds.count; i++) {
			removeBind (vUnBinds.get (i));
		}
		vUnBinds.allRemove ();
	}
	private void pushBind (IProtocol _me, IProtocol _target)
	{
		if (_me == null) {
			return;
		}

		if (isExistConnect (_me) == false) {
			return;
		}
		if (isExistConnect (_target) == false) {
			return;
		}

		var _binds = vProtocolBinds.get (_me.getIdentity ());
		if (_binds == null) {
			_binds = vProtocolBinds.push (_me.getIdentity (), new Set<IProtocol> ());
		}
		if (_binds.isExist (_target) == false) {
			_binds.push (_target);
		}
	}
	/// <summary>
	/// Tells each active partner and the protocol itself about each broken pair, clears its own
	/// set, removes it from every other set, then calls unbind() on it.
	/// </summary>
	private void removeBind (IProtocol _me)
	{
		var _binds = vProtocolBinds.get (_me.getIdentity ());
		if (_binds != null) {
			var _Enumerator = _binds.vContainPtr.GetEnumerator ();
			while (_Enumerator.MoveNext ()) {
				var _target = _Enumerator.Current;
				_target.unbind (_target, _me);
				_me.unbind (_me, _target);
			}

			_binds.allRemove ();
		}

		var _BindEnumerator = vProtocolBinds.vContainPtr.GetEnumerator ();
		while (_BindEnumerator.MoveNext ()) {
			_binds = _BindEnumerator.Current.Value;
			if (_binds != null) {
				_binds.remove (_me);
			}
		}

		_me.unbind ();
	}
	private bool isExistBind (IProtocol _me)
	{
		if (_me == null) {
			return false;
		}
		if (vProtocolBinds.isExist (_me.getIdentity ()) == false) {
			return false;
		}

		return vProtocolBinds.get (_me.getIdentity ()).count != 0;
	}

	/// <summary>
	/// Only protocols with active binds are queued, once each. protocolUpdate checks again because
	/// an unbind or disconnect may be applied first.
	/// </summary>
	public void update (IProtocol _me)
	{
		if (isExistBind (_me) == false) {
			return;
		}
		if (vUpdates.isExist (_me) == false) {
			vUpdates.push (_me);
		}
	}
	/// <summary>
	/// Delivers the update by calling updateTarget on each bound partner, passing the partner first
	/// and the sender second.
	/// </summary>
	private void protocolUpdate ()
	{
		for (var i = 0; i < vUpdates.count; ++i) {
			var _me = vUpdates.get (i);

			if (isExistConnect (_me) == false) {
				continue;
			}

			if (isExistBind (_me) == false) {
				continue;
			}

			var _targets = vProtocolBinds.get (_me.getIdentity ());
			var _Enumerator = _targets.vContainPtr.GetEnumerator ();
			while (_Enumerator.MoveNext ()) {
				var _target = _Enumerator.Current;
				_target.updateTarget (_target, _me);
			}
		}

		vUpdates.allRemove ();
	}
}
