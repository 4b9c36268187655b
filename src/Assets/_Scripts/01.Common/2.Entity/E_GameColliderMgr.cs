/*
 * Tracks game entities by type and, on coroutines, tests chosen type pairs for overlap and fires
 * enter, stay and exit events on both sides of each contact. Entities are only staged by
 * pushEntity and removeEntity, and the staged sets are applied once per frame, additions before
 * removals, so the collision pass reads nothing but vEntities. Contacts live in a two-way registry
 * keyed by entity identity, which turns each overlap result into an enter, on or out call. Maps
 * for staging and contacts are taken from a pool and returned to it once emptied. enterLayer has
 * to run first, because it fills that pool and starts both loops.
 */
using UnityEngine;
using System.Collections;
using define;

public class E_GameColliderMgr : Entity {

    /// <summary>
    /// Set in Awake and reset to null by OnDestroy, so it holds the most recently awakened instance
    /// until one is destroyed.
    /// </summary>
    public static E_GameColliderMgr gGameColliderMgr = null;

    /* 인터페이스 */
    public interface ICollider {
        /// <summary>
        /// Shape handed to sFunction.boxCollider2D when two entities are tested for overlap.
        /// </summary>
        BasicCollider objectCollider();

        void enterCollider();
        void outCollider();

        /// <summary>
        /// Called on every check of a pair, before the overlap test, whether or not the two touch.
        /// </summary>
        void updateCollider( Entity _me , Entity _other );
        void enterCollider( Entity _me , Entity _other);
        void onCollider( Entity _me , Entity _other );
        void outCollider( Entity _me , Entity _other );
    }

    /* 충돌 */
    public class Collider {

        /// <summary>
        /// Shared counter: each new Collider takes the current value and then increments it, so the
        /// first gets 0, the next 1, and so on.
        /// </summary>
        static private int gIndentity = 0;
        private int vIndentity;
        public Entity vEntity1;
        public Entity vEntity2;
        public ICollider vCollider1;
        public ICollider vCollider2;

        public Collider() {
            vIndentity = gIndentity++;
            vEntity1 = null;
            vEntity2 = null;
            vCollider1 = null;
            vCollider2 = null;
        }

        public int indentity {
            get { return vIndentity; }
        }

        /// <summary>
        /// Drops all four references but keeps the identity number.
        /// </summary>
        public void clear() {
            vEntity1 = null;
            vEntity2 = null;
            vCollider1 = null;
            vCollider2 = null;
        }

        /// <summary>
        /// Both entity and collider fields must be set before calling; each side is told about the
        /// other, with itself as the first argument.
        /// </summary>
        public void enterCollider() {
            vCollider1.enterCollider(vEntity1 , vEntity2 );
            vCollider2.enterCollider(vEntity2, vEntity1 );
        }

        public void onCollider() {
            vCollider1.onCollider(vEntity1, vEntity2);
            vCollider2.onCollider(vEntity2, vEntity1);
        }

        public void outCollider() {
            vCollider1.outCollider( vEntity1 ,vEntity2 );
            vCollider2.outCollider( vEntity2, vEntity1 );
        }


        /// <summary>
        /// Returns without calling either side unless both entities implement ICollider, so an
        /// event never reaches just one of the pair.
        /// </summary>
        static public void enterCollider( Entity _entity1 , Entity _entity2 ) {
            ICollider vCollider1 = _entity1 as ICollider;
            ICollider vCollider2 = _entity2 as ICollider;
            if ( vCollider1 == null || vCollider2 == null ) {
                return;
            }
            vCollider1.enterCollider(_entity1, _entity2);
            vCollider2.enterCollider(_entity2, _entity1);
        }

        static public void onCollider( Entity _entity1 , Entity _entity2 ) {
            ICollider vCollider1 = _entity1 as ICollider;
            ICollider vCollider2 = _entity2 as ICollider;
            if ( vCollider1 == null || vCollider2 == null ) {
                return;
            }
            vCollider1.onCollider(_entity1, _entity2);
            vCollider2.onCollider(_entity2, _entity1);
        }

        static public void outCollider( Entity _entity1 , Entity _entity2 ) {
            ICollider vCollider1 = _entity1 as ICollider;
            ICollider vCollider2 = _entity2 as ICollider;
            if ( vCollider1 == null || vCollider2 == null ) {
                return;
            }            
            vCollider1.outCollider(_entity1, _entity2);
            vCollider2.outCollider(_entity2, _entity1);
        }

        /// <summary>
        /// Same both-or-neither rule; the update pass calls this for every examined pair, touching
        /// or not.
        /// </summary>
        static public void updateCollider( Entity _entity1 , Entity _entity2 ) 
        {
            ICollider vCollider1 = _entity1 as ICollider;
            ICollider vCollider2 = _entity2 as ICollider;
            if ( vCollider1 == null || vCollider2 == null ) {
                return;
            }            
            vCollider1.updateCollider(_entity1, _entity2);
            vCollider2.updateCollider(_entity2, _entity1);
        }

        /// <summary>
        /// Looks up the Entity component on each GameObject; false when either lacks one or does
        /// not implement ICollider, otherwise whatever sFunction.boxCollider2D returns for the two
        /// objectCollider shapes.
        /// </summary>
        static public bool isCollider( GameObject _obj1 , GameObject _obj2 ) 
        {
            Entity vEntity1 = _obj1.GetComponent<Entity>();
            Entity vEntity2 = _obj2.GetComponent<Entity>();
            if ( null == vEntity1 || null == vEntity2 ) {
                return false;
            }
            ICollider vCollider1 = vEntity1 as ICollider;
            ICollider vCollider2 = vEntity2 as ICollider;
            if ( vCollider1 == null || vCollider2 == null ) {
                return false;
            }            
            return ( @global.sFunction.boxCollider2D( vCollider1.objectCollider() , vCollider2.objectCollider( ) ) );
        }

        /// <summary>
        /// Entity overload of the check above; a null entity gives false.
        /// </summary>
        static public bool isCollider( Entity _obj1 , Entity _obj2 ) {
            Entity vEntity1 = _obj1;
            Entity vEntity2 = _obj2;
            if ( null == vEntity1 || null == vEntity2 ) {
                return false;
            }
            ICollider vCollider1 = vEntity1 as ICollider;
            ICollider vCollider2 = vEntity2 as ICollider;
            if ( vCollider1 == null || vCollider2 == null ) {
                return false;
            }            
            return ( @global.sFunction.boxCollider2D( vCollider1.objectCollider() , vCollider2.objectCollider() ) );
        }
    }



    /// <summary>
    /// Compares EntityType by value and uses its underlying integer as the hash code.
    /// </summary>
    public struct EnumComparer : System.Collections.Generic.IEqualityComparer<EntityType>
    {
        public bool Equals(EntityType x, EntityType y)
        {
            return x == y;
        }

        public int GetHashCode(EntityType obj)
        {
            return (int)obj;
        }
    }

    /// <summary>
    /// The hash is the key cast to int, which in C#'s default unchecked context keeps the low 32
    /// bits; identities that differ only above bit 31 share a hash, but Equals still tells them
    /// apart.
    /// </summary>
    public struct UlongComparer : System.Collections.Generic.IEqualityComparer<ulong>
    {
        public bool Equals(ulong x, ulong y)
        {
            return x == y;
        }

        public int GetHashCode(ulong obj)
        {
            return (int)obj;
        }

    }
    

    private rennotia.Vector<EntityType> vCompareTypes = new rennotia.Vector<EntityType>();
    /// <summary>
    /// Live entities per type, keyed by identity; only updateAddEntities and updateRemoveEntities
    /// change it.
    /// </summary>
    private rennotia.Map<EntityType , rennotia.Map<ulong , Entity>> vEntities = new rennotia.Map<EntityType, rennotia.Map<ulong, Entity>>(100, new EnumComparer() );
    /// <summary>
    /// Staged additions, applied and emptied on the next object update.
    /// </summary>
    private rennotia.Map<EntityType , rennotia.Map<ulong , Entity>> vPushEntities = new rennotia.Map<EntityType , rennotia.Map<ulong , Entity>>( 100 , new EnumComparer() );
    /// <summary>
    /// Staged removals; isRemoveEntity looks here to tell whether an entity is leaving on the next
    /// object update.
    /// </summary>
    private rennotia.Map<EntityType , rennotia.Map<ulong , Entity>> vRemoveEntities = new rennotia.Map<EntityType, rennotia.Map<ulong, Entity>>(100, new EnumComparer() );
    /// <summary>
    /// Contact registry: for each entity identity, the partners it is touching. Both directions are
    /// written together, so A lists B exactly when B lists A.
    /// </summary>
    private rennotia.Map<ulong , rennotia.Map<ulong , Entity>> vRegistryColliderEntities = new rennotia.Map<ulong, rennotia.Map<ulong, Entity>>(100, new UlongComparer() );
    /// <summary>
    /// Pool of spare identity maps; onPopColliderContain takes from the front and
    /// onPushColliderContain returns to the back.
    /// </summary>
    private rennotia.Vector<rennotia.Map<ulong , Entity>> vRegistryColliderQueue = new rennotia.Vector<rennotia.Map<ulong, Entity>>();


    public E_GameColliderMgr( ) {

    }
    public override void Awake( ) {
        base.Awake();
        gGameColliderMgr = this;
    }
    public override void OnDestroy() {
        base.OnDestroy();
        gGameColliderMgr = null;
    }

    public override void init() {
        base.init( );
        vType = EntityType.gamecollidermgr;
    }
    public override void pushGameData() {
        base.pushGameData();
    }
    public override void removeGameData() {
        base.removeGameData();
    }


    /// <summary>
    /// Entering the layer starts all collision work: onStart fills the pool and launches both
    /// coroutines.
    /// </summary>
    public override void enterLayer() {
        base.enterLayer();
        onStart();
    }
    public override void outLayer() {
        base.outLayer();
    }
    public override void setLayer() {
        base.setLayer();
    }

    /// <summary>
    /// Clears the staging, live and registry maps and empties the pool, without sending any out
    /// events.
    /// </summary>
    public override void Dispose() {
        base.Dispose();
        allRemoveEntities();
    }



    /// <summary>
    /// Preallocates 200 empty maps in the pool, so early staging and contact registration reuse
    /// them instead of building new ones.
    /// </summary>
    public void onInitContain() {
        vCompareTypes.push(EntityType.unit);
        vCompareTypes.push(EntityType.monster);
        vCompareTypes.push(EntityType.obj);
        vCompareTypes.push(EntityType.firing);
        vCompareTypes.push(EntityType.unit);

        for (int i = 0; i < 200; ++i) {
            vRegistryColliderQueue.push(new rennotia.Map<ulong, Entity>(100, new UlongComparer() ));
        }
    }
    /// <summary>
    /// Returns a pooled map, or a new one built with the same arguments when the pool gives null.
    /// </summary>
    public rennotia.Map<ulong , Entity> onPopColliderContain() {
        rennotia.Map<ulong , Entity> pMapData = vRegistryColliderQueue.frontPop();
        if (pMapData == null) {
            pMapData = new rennotia.Map<ulong, Entity>(100, new UlongComparer() );
        }
        return pMapData;
    }
    /// <summary>
    /// Null is ignored. The map is emptied before it is queued, so every map taken from the pool
    /// starts empty.
    /// </summary>
    public void onPushColliderContain( rennotia.Map<ulong , Entity> _contain )
    {
        if ( _contain == null ) {
            return;
        }
        _contain.allRemove();
        vRegistryColliderQueue.push(_contain);
    }


    /// <summary>
    /// Starts two independent loops: object updates run every frame, collision checks every second
    /// frame.
    /// </summary>
    public void onStart() {
        onInitContain();
        base.StartCoroutine(onColliderObjectUpdate());
        base.StartCoroutine(onColliderUpdate( ));
    }

    public void onFinish( ) {
        allRemoveEntities();
    }


    /// <summary>
    /// Adds the entity to the live set, taking that type's map from the pool the first time the
    /// type is used.
    /// </summary>
    private void push( EntityType _type , Entity _entity ) {
        rennotia.Map<ulong, Entity> vContain = vEntities.get(_type);
        if ( vContain == null ) {
            vContain = vEntities.push(_type, onPopColliderContain() );
        }
        vContain.push( _entity.identity , _entity );
    }
    /// <summary>
    /// If the type has no map, there is nothing to remove.
    /// </summary>
    private void remove( EntityType _type , Entity _entity ) {
        rennotia.Map<ulong , Entity> vContain = vEntities.get(_type);
        if (vContain == null) {
            return;
        }
        vContain.remove( _entity.identity );
    }

    /// <summary>
    /// Public entry point: the entity is only staged, and it joins collision checks after the next
    /// onColliderObjectUpdate pass.
    /// </summary>
    public void pushEntity(EntityType _type, Entity _entity) {
        rennotia.Map<ulong, Entity> vContain = vPushEntities.get(_type);
        if ( vContain == null ) {
            vContain = vPushEntities.push(_type, onPopColliderContain());
        }
        vContain.push( _entity.identity , _entity );
    }
    /// <summary>
    /// Staged like pushEntity; the removal itself and its out events happen on the next object
    /// update.
    /// </summary>
    public void removeEntity( EntityType _type , Entity _entity ) {
        rennotia.Map<ulong, Entity> vContain = vRemoveEntities.get(_type);
        if ( vContain == null ) {
            vContain = vRemoveEntities.push( _type , onPopColliderContain() );
        }
        vContain.push( _entity.identity , _entity );
    }

    public bool isRemoveEntity( EntityType _type , Entity _entity ) {
        rennotia.Map<ulong, Entity> vContain = vRemoveEntities.get(_type);
        if ( vContain == null ) {
            return false;
        }
        return vContain.isExist( _entity.identity );
    }


    /// <summary>
    /// Sends no exit events and also empties the map pool, so later pops build fresh maps.
    /// </summary>
    private void allRemoveEntities( ) {
        vEntities.allRemove();
        vPushEntities.allRemove();
        vRemoveEntities.allRemove();
        vRegistryColliderEntities.allRemove();
        vRegistryColliderQueue.allRemove( );
    }

    /// <summary>
    /// Moves each staged entity into vEntities and fires its parameterless enterCollider. It then
    /// returns that type's staging map to the pool, and finally clears the outer staging map.
    /// </summary>
    private void updateAddEntities() {
        foreach (var vIter in vPushEntities.enumerator )
        {
            foreach (var vIter2 in vIter.Value.enumerator )
            {
                push(vIter.Key , vIter2.Value );
                ICollider vCollider = (vIter2.Value as ICollider);
                if (vCollider != null) {
                    vCollider.enterCollider();
                }
            }
            // Returned only after its entries have been walked, because onPushColliderContain
            // empties it.
            onPushColliderContain( vIter.Value );
        }        
        vPushEntities.allRemove( );
    }
    /// <summary>
    /// For each staged entity: it leaves the live set, every registered contact is ended with
    /// outCollider on both sides, and it then receives the parameterless outCollider.
    /// </summary>
    private void updateRemoveEntities() {        
        foreach ( var vIter in vRemoveEntities.enumerator )
        {
            foreach (var vIter2 in vIter.Value.enumerator ) {
                remove( vIter.Key , vIter2.Value );
                // Ends the contacts here, while the entity can no longer be checked, so no partner
                // is left registered against it.
                removeRegistryCollider(vIter2.Value);
                ICollider vCollider = ( vIter2.Value as ICollider);
                if (vCollider != null) {
                    vCollider.outCollider();
                }
            }
            onPushColliderContain(vIter.Value);
        }
        vRemoveEntities.allRemove();
    }





    public override void onUpdateFromLayer() {

    }

    public override void onLateUpdateFromLayer() {

    }

    public void updateCollider() {
    }

    /// <summary>
    /// Checks every entity of _type1 against every entity of _type2, so the cost is the product of
    /// the two counts; for example, 10 units and 30 monsters give 300 checks. If either type has no
    /// map, nothing is checked. _type1's entity is always passed first.
    /// </summary>
    public void updateCollider( EntityType _type1 , EntityType _type2  ) {
        rennotia.Map<ulong , Entity> vContain1 = vEntities.get(_type1);
        if ( vContain1 == null ) {
            return;
        }
        rennotia.Map<ulong , Entity> vContain2 = vEntities.get(_type2);
        if ( vContain2 == null ) {
            return;
        }        
        foreach (var vIter in vContain1.enumerator )
        {
            foreach (var vIter2 in vContain2.enumerator ) {                
                // The per-check hook runs before the overlap test and also for pairs that do not
                // touch.
                Collider.updateCollider(vIter.Value , vIter2.Value);
                if ( Collider.isCollider( vIter.Value , vIter2.Value ) ) {
                    // Overlap with no registered contact is a new contact: it is registered and
                    // then enter fires. The next overlapping check finds it registered and fires
                    // on instead.
                    if (isExistColliderRegistry( vIter.Value, vIter2.Value) == false) {
                        pushRegistryCollider(vIter.Value , vIter2.Value);
                        Collider.enterCollider(vIter.Value , vIter2.Value );
                    }
                    else {
                        Collider.onCollider(vIter.Value , vIter2.Value );
                    }
                }
                else {
                    // Separation only matters for a registered contact: out fires before the
                    // registry entry is removed, and pairs that never touched get nothing.
                    if ( isExistColliderRegistry( vIter.Value, vIter2.Value) == true ) {
                        Collider.outCollider(vIter.Value , vIter2.Value );
                        removeRegistryCollider(vIter.Value, vIter2.Value);
                    }
                }
            }            
        }
    }

    /// <summary>
    /// Writes the contact in both directions, taking each side's partner map from the pool the
    /// first time that entity has a contact; entries that already exist are left alone.
    /// </summary>
    void pushRegistryCollider( Entity _entity1 , Entity _entity2 ) {
        rennotia.Map<ulong, Entity> vColliderContain1 = vRegistryColliderEntities.get( _entity1.identity );
        if (vColliderContain1 == null) {
            vColliderContain1 = vRegistryColliderEntities.push(_entity1.identity, onPopColliderContain());
        }
        rennotia.Map<ulong , Entity> vColliderContain2 = vRegistryColliderEntities.get( _entity2.identity );
        if (vColliderContain2 == null) {
            vColliderContain2 = vRegistryColliderEntities.push(_entity2.identity , onPopColliderContain() );
        }
        if ( vColliderContain1.isExist( _entity2.identity ) == false ) {
            vColliderContain1.push( _entity2.identity , _entity2 );
        }
        if ( vColliderContain2.isExist( _entity1.identity ) == false) {
            vColliderContain2.push(_entity1.identity, _entity1);
        }
    }

    /// <summary>
    /// Removes both directions of the contact; any partner map left empty goes back to the pool and
    /// its key is dropped from the registry.
    /// </summary>
    void removeRegistryCollider( Entity _entity1 , Entity _entity2 ) {
        rennotia.Map<ulong , Entity> vColliderContain1 = vRegistryColliderEntities.get( _entity1.identity );
        if ( vColliderContain1 != null ) {
            vColliderContain1.remove( _entity2.identity );
        }
        rennotia.Map<ulong, Entity> vColliderContain2 = vRegistryColliderEntities.get(_entity2.identity);
        if (vColliderContain2 != null) {
            vColliderContain2.remove( _entity1.identity );
        }
        if ( vColliderContain1 != null && vColliderContain1.count == 0 ) {
            onPushColliderContain( vColliderContain1 );
            vRegistryColliderEntities.remove(_entity1.identity);
        }
        if ( vColliderContain2 != null && vColliderContain2.count == 0 ) {
            onPushColliderContain( vColliderContain2 );
            vRegistryColliderEntities.remove(_entity2.identity);
        }
    }


    
    /// <summary>
    /// Ends all contacts of one entity: each partner gets outCollider with this entity first, this
    /// entity is removed from each partner's map, and this entity's own map goes back to the pool.
    /// </summary>
    void removeRegistryCollider( Entity _entity ) {
        rennotia.Map<ulong , Entity> vColliderContainPtr = vRegistryColliderEntities.get( _entity.identity );
        if (null == vColliderContainPtr) {
            return;
        }
        foreach (var kIter in vColliderContainPtr.enumerator) {
            Collider.outCollider( _entity , kIter.Value );
            rennotia.Map<ulong , Entity> vPartnerContain = vRegistryColliderEntities.get( kIter.Key );
            if ( vPartnerContain != null ) {
                vPartnerContain.remove( _entity.identity );
            }
        }        
        onPushColliderContain( vColliderContainPtr );
        vRegistryColliderEntities.remove( _entity.identity );
    }

    /// <summary>
    /// A contact counts only when both maps exist, are non-empty and list each other.
    /// </summary>
    bool isExistColliderRegistry( Entity _entity1 , Entity _entity2 ) {
        rennotia.Map<ulong , Entity> vColliderContain1 = vRegistryColliderEntities.get( _entity1.identity );
        rennotia.Map<ulong , Entity> vColliderContain2 = vRegistryColliderEntities.get( _entity2.identity );
        if ( vColliderContain1 == null || vColliderContain2 == null ) {
            return false;
        }
        if ( vColliderContain1.count == 0 || vColliderContain2.count == 0 ) {
            return false;
        }
        return  ( vColliderContain1.isExist( _entity2.identity ) && vColliderContain2.isExist( _entity1.identity ) );
    }
    
    /// <summary>
    /// Each frame applies staged additions and then staged removals, so an entity pushed and
    /// removed in the same frame is entered and then removed, with its out events, in that one
    /// pass.
    /// </summary>
    private IEnumerator onColliderObjectUpdate() {
        while (true) {
            updateAddEntities();
            updateRemoveEntities();
            yield return null;
        }
    }
    // 이벤트 처리.
    private IEnumerator onColliderUpdate( )
    {
        // Fixed pair list, re-run forever; the two yields make each round run on every second
        // frame. Obj against unit passes obj first, so obj is _me in those calls.
        while (true) {
            // Pairs not listed here, such as monster against monster, are never tested.
            updateCollider(EntityType.unit, EntityType.monster);
            updateCollider(EntityType.unit, EntityType.firing);
            updateCollider(EntityType.monster, EntityType.firing);
            updateCollider( EntityType.obj , EntityType.firing );
            updateCollider( EntityType.obj , EntityType.unit );
            yield return null;
            yield return null;
        }
    }
}
