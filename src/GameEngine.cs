/*
 * Acts as the static hub of the game. Start finds the child systems and loads actor and action
 * prefabs from Resources into two lookup tables. Nested helper objects, exposed as static fields,
 * then spawn, register, move and drop things through the shared static state. Registration keeps
 * three places in step: the registeredActors list, the current tileMap and the turn system. Actors
 * requested before a main actor exists wait in a queue until SetMainActor or CreateNextLevel
 * spawns them. Circle-tile requests borrow marker objects from the pool, and they must be handed
 * back with ReturnCircleTiles before another request succeeds.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameEngine : MonoBehaviour {

    public GameObject cube;
    public GameObject cube_open;

    public static GameEngine instance;

    List<GameObject> cubes = new List<GameObject>();


    #region Action
    /// <summary>
    /// Each overload looks up a prototype keyed by the exact runtime type recorded in Init, clones
    /// its GameObject at the origin and returns the T component of the clone. A T that is only a
    /// base type of the registered component finds no entry and throws.
    /// </summary>
    public class ActionHelper {

        public T CreateAction< T >() where T : IAction {

            IAction action;
            bool hasAction = actions_buffer.TryGetValue( typeof( T ), out action );
            if ( hasAction ) {

                GameObject actionClone = Instantiate( action.gameObject, Vector3.zero, Quaternion.identity ) as GameObject;
                return actionClone.GetComponent< T >();
            }

            throw new Exception( "Could not find given action." );
        }

        public T CreateAction< T >( GameObject parent ) where T : IAction {

            IAction action;
            bool hasAction = actions_buffer.TryGetValue( typeof( T ), out action );
            if ( hasAction ) {

                GameObject actionClone = Instantiate( action.gameObject, Vector3.zero, Quaternion.identity ) as GameObject;

                // Parenting after Instantiate keeps the clone's world position at the origin
                // rather than placing it relative to the parent.
                actionClone.transform.parent = parent.transform;


                return actionClone.GetComponent< T >();
            }

            throw new Exception( "Could not find given action." );
        }



        public T CreateAction< T >( int actionLevel ) where T : IAction {

            IAction action;
            bool hasAction = actions_buffer.TryGetValue( typeof( T ), out action );
            if ( hasAction ) {

                GameObject actionClone = Instantiate( action.gameObject, Vector3.zero, Quaternion.identity ) as GameObject;

                T output = actionClone.GetComponent< T >();
                // The level is set on the clone's component, so the prototype kept in
                // actions_buffer keeps its own value.
                output.level = actionLevel;
                return output;
            }

            throw new Exception( "Could not find given action." );
        }

        public T CreateAction< T >( GameObject parent, int actionLevel ) where T : IAction {

            IAction action;
            bool hasAction = actions_buffer.TryGetValue( typeof( T ), out action );
            if ( hasAction ) {

                GameObject actionClone = Instantiate( action.gameObject, Vector3.zero, Quaternion.identity ) as GameObject;

                actionClone.transform.parent = parent.transform;


                T output = actionClone.GetComponent< T >();
                output.level = actionLevel;
                return output;
            }

            throw new Exception( "Could not find given action." );
        }

    }

    #endregion

    #region Actor
    public class ActorHelper {

        /// <summary>
        /// Float coordinates are truncated by the int cast, so (2.7, -0.5) moves the actor to tile
        /// (2, 0). The Vector3 overload ignores z the same way.
        /// </summary>
        public void MoveActorTo( Actor actor, Vector2 pos ) {
            tileMap.MoveActorTo( actor, ( int )pos.x, ( int )pos.y );
        }

        public void MoveActorTo( Actor actor, Vector3 pos ) {
            tileMap.MoveActorTo( actor, ( int )pos.x, ( int )pos.y );
        }

        public void MoveActorTo( Actor actor, int x, int y ) {
            tileMap.MoveActorTo( actor, x, y );
        }
    }

    #endregion

    #region Procedural
    public class ProceduralHelper {

        /// <summary>
        /// Order matters here. Actors are taken off the old map before it is destroyed. The main
        /// actor is placed and registered on the new map before the queued actors spawn, since
        /// spawning adds a light point for it. Without a main actor the queue is left for
        /// SetMainActor.
        /// </summary>
        public void CreateNextLevel() {
            if ( tileMap != null ) {
                registration.DeRegisterAllActors();
                tileMap.Destroy();
            }

            tileMap = procedularGenerator.CreateNextLevel();

            if ( mainActor != null ) {
                mainActor.transform.position = desiredMainActorPosition;
                registration.RegisterActorToTileMap( mainActor );
                spawner.SpawnActorsOnQueue();
            }

            // Runs after all spawning, so the turn system sees the final set of actors. The path
            // grid is then built from the new map.
            turnBasedSystem.ModifyRegisteredActorsList();

            PathFindSystem.InitializeGrid( tileMap );
        }

    }
    #endregion

    #region Spawner
    public class SpawnerHelper {


        public CombatLabel SpawnCombatLabel() {

            GameObject prefab;
            bool exists = actors_buffer.TryGetValue( "CombatLabel", out prefab );

            if ( !exists ) {
                throw new Exception( "Game engine could not find actor named: " + "CombatLabel" );
            }

            GameObject actorClone = Instantiate( prefab, new Vector2( 0, 0 ), Quaternion.identity ) as GameObject;

            return actorClone.GetComponent< CombatLabel >();
        }

        /// <summary>
        /// With immediate false the info is only queued and null is returned. SpawnActorsOnQueue
        /// later calls back here with the default of true.
        /// </summary>
        public Actor SpawnActor( Bestiary.ActorInfo info, bool immediate = true ) {

            if ( !immediate ) {
                actorsInQueue.Add( info );
                return null;
            }

            GameObject prefab;
            bool exists = actors_buffer.TryGetValue( info.actorName, out prefab );

            if ( !exists ) {
                throw new Exception( "Game engine could not find actor named: " + info.actorName );
            }

            GameObject actorClone = Instantiate( prefab, new Vector2( info.position.x, info.position.y ), Quaternion.identity ) as GameObject;

            // The Actor may sit on a child of the prefab root, so the search includes children.
            Actor actorComp = actorClone.GetComponentInChildren< Actor >();




            GameObject lifeBarPrefab;
            bool lifeBarExists = actors_buffer.TryGetValue( "life bar", out lifeBarPrefab );

            GameObject lifeBar = Instantiate( lifeBarPrefab, new Vector2( info.position.x, info.position.y ), Quaternion.identity ) as GameObject;
            // Reparenting keeps the world scale, so the local scale is reset to one under the
            // object tagged Canvas_Container. The bar and the actor then point at each other
            // through target and lifeBar.
            lifeBar.transform.SetParent( GameObject.FindWithTag( "Canvas_Container" ).transform );
            lifeBar.transform.localScale = Vector3.one;
            lifeBar.GetComponent< LifeBar >().target = actorComp;
            actorComp.lifeBar = lifeBar.GetComponent< LifeBar >();



            registration.RegisterActor( actorComp );

            if ( info.spawnItems ) {
                SpawnItemsAndGiveToActor( actorComp );
            }

            actorComp.Hide();

            return actorComp;
        }

        /// <summary>
        /// Unlike SpawnActor, a projectile gets no life bar and no items, and it is not hidden.
        /// </summary>
        public Actor SpawnProjectile( string actorName, int x, int y ) {

            GameObject prefab;
            bool exists = actors_buffer.TryGetValue( actorName, out prefab );

            if ( !exists ) {
                throw new Exception( "Game engine could not find projectile named: " + actorName );
            }

            GameObject actorClone = Instantiate( prefab, new Vector2( x, y ), Quaternion.identity ) as GameObject;

            Actor actorComp = actorClone.GetComponentInChildren< Actor >();

            registration.RegisterActor( actorComp );

            return actorComp;
        }

        /// <summary>
        /// Spawns each queued info immediately through the static spawner, then empties the queue.
        /// The main actor's light point is added here, so mainActor must be set before this runs.
        /// </summary>
        public void SpawnActorsOnQueue() {

            for ( int i = 0 ; i < actorsInQueue.Count ; i++ ) {
                spawner.SpawnActor( actorsInQueue[ i ] );
            }

            actorsInQueue.Clear();

            tileMap.AddLightPoint( mainActor );
        }

        public Item SpawnItemOfName( string itemName, Vector2 position, float magicFind, int chanceOfMagicItem, int chanceOfRareItem, int minItemLevel, int maxItemLevel ) {

            Item itemClone = GameEngine.itemSystem.RequestItem( itemName, position, magicFind, chanceOfMagicItem, chanceOfRareItem, minItemLevel, maxItemLevel );
            GameEngine.items.DropItem( itemClone );
            return itemClone;
        }


        private void SpawnItemsAndGiveToActor( Actor actor ) {
            // Drops are computed from the main actor together with the new actor. Each item goes
            // into the inventory and is parented to the actor so that it moves with it.
            List<Item> items = itemSystem.PerformItemDrops( mainActor, actor );

            for ( int i = 0 ; i < items.Count ; i++ ) {
                actor.inventory.AddItem( items[ i ] );
                items[ i ].transform.parent = actor.transform;
            }
        }
    }
    #endregion

    #region Item
    public class ItemHelper {
        public void ItemPickUp( Actor actor, Item item ) {

            actor.inventory.AddItem( item );
            tileMap.DeRegisterItem( item );
        }

        public void DropItems( Actor deadActor ) {
            // Size is read once because Pop shrinks the inventory. With 4 items, re-reading it on
            // each pass would stop after 2 pops and leave 2 items behind.
            int inventorySize = deadActor.inventory.Size();
            for ( int i = 0 ; i < inventorySize ; i++ ) {
                Item item = deadActor.inventory.Pop();
                DropItem( item );
            }
        }

        public void DropItem( Item item ) {

            tileMap.RegisterItem( item );
            item.Drop();
        }

        public void DestroyItem( Item item ) {
            // The map entry is removed first, so the map does not keep a reference to the
            // destroyed object.
            tileMap.DeRegisterItem( item );
            Destroy( item.gameObject );
        }


    }
    #endregion

    #region Registration
    public class RegistrationHelper {

        /// <summary>
        /// Keeps the actor list, the tile map and the turn system in step. DeRegisterActor undoes
        /// all three.
        /// </summary>
        public void RegisterActor( Actor actor ) {

            registeredActors.Add( actor );

            RegisterActorToTileMap( actor );

            turnBasedSystem.Register( actor );
        }

        public void DeRegisterActor( Actor actor ) {

            // Actors that traverse levels stay registered everywhere and only log, which is how
            // they survive CreateNextLevel. OnPlayerDeath clears the flag first so that they are
            // removed too.
            if ( actor.canTraverseLevels ) {
                print( "DeRegisterActor" );
                return;
            }

            registeredActors.Remove( actor );

            DeRegisterActorFromTileMap( actor );

            turnBasedSystem.DeRegister( actor );
        }

        public void RegisterActorToTileMap( Actor actor ) {
            tileMap.RegisterActor( actor );
        }

        public void DeRegisterActorFromTileMap( Actor actor ) {
            tileMap.DeRegisterActor( actor );
        }

        public void DeRegisterAllActors() {
            // Removing an actor shifts the list left, so i is stepped back to read the new
            // occupant of the same index. Example: [A, P, B] with P traversing removes A, skips P
            // and removes B, leaving [P].
            for ( int i = 0 ; i < registeredActors.Count ; i++ ) {

                if ( registeredActors[ i ].canTraverseLevels ) {
                    continue;
                }

                DeRegisterActor( registeredActors[ i ] );
                i--;
            }

            turnBasedSystem.ModifyRegisteredActorsList();
        }
    }
    #endregion

    /// <summary>
    /// Holds actor infos waiting for a main actor. SpawnActor with immediate false fills it, and
    /// SpawnActorsOnQueue empties it.
    /// </summary>
    static List< Bestiary.ActorInfo > actorsInQueue = new List< Bestiary.ActorInfo >();

    /// <summary>
    /// Prefabs from Resources/Prefabs/Actors, keyed by object name. Spawning looks up actorName,
    /// and the fixed names CombatLabel and life bar must also exist here.
    /// </summary>
    private static Dictionary< string, GameObject > actors_buffer = new Dictionary< string, GameObject >();
    /// <summary>
    /// Action prototypes, keyed by the runtime type of their component and filled in Init.
    /// </summary>
    private static Dictionary< Type, IAction > actions_buffer = new Dictionary< Type, IAction >();

    public static List< Actor > registeredActors = new List< Actor >();

    public static TurnBasedSystem turnBasedSystem {
        get; set;
    }

    public static TileSystem tileSystem {
        get; set;
    }

    public static ProcedularGenerator procedularGenerator {
        get; set;
    }

    public static UISystem UI {
        get; set;
    }

    public static ItemSystem itemSystem {
        get; set;
    }

    public static AffixSystem affixSystem {
        get; set;
    }

    public static TileMap tileMap {
        get; set;
    }

    public static Actor mainActor {
        get; private set;
    }

    public static Vector3 desiredMainActorPosition;

    /// <summary>
    /// Reads straight from the turn system. The setter discards the value.
    /// </summary>
    public static Actor currentActor {
        get { return turnBasedSystem.currentActiveActor; }
        private set { return; }
    }

    #region HELPERS
    public static ActionHelper actions = new ActionHelper();

    public static ActorHelper actors = new ActorHelper();
    public static ProceduralHelper generation = new ProceduralHelper();
    public static SpawnerHelper spawner = new SpawnerHelper();
    public static ItemHelper items = new ItemHelper();

    public static RegistrationHelper registration = new RegistrationHelper();


    #endregion

    void Start() {
        instance = this;
        Init();
    }

    void Init() {

        turnBasedSystem = GetComponentInChildren< TurnBasedSystem >();
        tileSystem = GetComponentInChildren< TileSystem >();
        procedularGenerator = GetComponentInChildren< ProcedularGenerator >();
        UI = GetComponentInChildren< UISystem >();
        itemSystem = GetComponentInChildren< ItemSystem >();
        affixSystem = GetComponentInChildren< AffixSystem >();

        // Dictionary.Add throws if two actor prefabs share a name, or if two action prefabs share
        // a component type.
        GameObject[] actors = Resources.LoadAll< GameObject >( "Prefabs/Actors" );
        for ( int i = 0 ; i < actors.Length ; i++ ) {
            actors_buffer.Add( actors[ i ].name, actors[ i ] );
        }

        GameObject[] actions = Resources.LoadAll< GameObject >( "Prefabs/Actions" );
        for ( int i = 0 ; i < actions.Length ; i++ ) {
            IAction action = actions[ i ].GetComponent< IAction >();
            actions_buffer.Add( action.GetType(), action );
        }

        PathFindSystem.Init();
        PathFindBool.Init();
        PathFindDungeonDigger.Init();

        CombatSystem.Init();
    }

    public static bool HasFOV( Vector2 from, Vector2 to, bool allowOnActor, bool allowBehindActor, bool allowBehindSolidGeography ) {
        return tileMap.HasFOV( from, to, allowOnActor, allowBehindActor, allowBehindSolidGeography );
    }

    /// <summary>
    /// Advances the turn system one step, then redraws the map when one exists. The returned state
    /// comes from the turn system.
    /// </summary>
    public static TurnBasedSystem.TurnState PerformGameStep() {

        TurnBasedSystem.TurnState state = turnBasedSystem.Perform();

        if ( tileMap != null ) {
            tileMap.Render();
        }

        return state;
    }

    public static List< Vector2 > RequestCircleTiles( Vector2 middlePosition, float radius, bool allowOnActor, bool allowBehindActor, bool allowBehindSolidGeography, bool requiresFOV = true ) {

        // Only one set of markers may be out at a time. Until ReturnCircleTiles clears the flag,
        // later calls return null instead of a list.
        if ( circleTilesRequested == true ) {
            return null;
        }

        List< Vector2 > positions = new List< Vector2 >();

        circleTilesRequested = true;

        circleMarkers.Clear();

        List< Vector2 > tilesInCircle = GameEngine.tileMap.GetPositionsWithinCircle( middlePosition, radius );


        for ( int i = 0 ; i < tilesInCircle.Count ; i++ ) {
            Vector2 currentPos = tilesInCircle[ i ];

            // With requiresFOV true, tiles without line of sight from the centre under the given
            // allowances are dropped. Each kept tile gets a marker from pool 1 at its position.
            if ( requiresFOV && !HasFOV( middlePosition, currentPos, allowOnActor, allowBehindActor, allowBehindSolidGeography ) ) {
                continue;
            }

            positions.Add( currentPos );
            circleMarkers.Add( PoolSystem.instance.RequestObject( 1, currentPos ) );
        }

        return positions;
    }
    static List< Poolable > circleMarkers = new List< Poolable >();

    static bool circleTilesRequested = false;

    /// <summary>
    /// Clears the flag and hands every marker back to its pool, so the next RequestCircleTiles can
    /// run.
    /// </summary>
    public static void ReturnCircleTiles() {
        circleTilesRequested = false;
        for ( int i = 0 ; i < circleMarkers.Count ; i++ ) {
            PoolSystem.instance.ReturnObject( circleMarkers[ i ] );
        }

        circleMarkers.Clear();
    }


    /// <summary>
    /// The main actor is placed before the queue is spawned because queued spawns use mainActor for
    /// item drops and for its light point.
    /// </summary>
    public static void SetMainActor( Actor actor ) {
        mainActor = actor;
        mainActor.transform.position = desiredMainActorPosition;
        spawner.SpawnActorsOnQueue();
    }


    /// <summary>
    /// Clears mainActor before deregistering every actor, those that traverse levels too, then
    /// resets the level counter and the turn in progress, so the next CreateNextLevel starts from
    /// level 0 with a fresh turn.
    /// </summary>
    public static void OnPlayerDeath() {
        UI.TurnOff();
        mainActor = null;
        for ( int i = 0 ; i < registeredActors.Count ; i++ ) {
            registeredActors[ i ].canTraverseLevels = false;
        }
        registration.DeRegisterAllActors();

        if ( tileMap != null ) {
            tileMap.Destroy();
        }

        tileMap = null;

        ProcedularGenerator.CURRENT_LEVEL = 0;
        turnBasedSystem.ResetTurn();
        UIGamePlayState.instance.ResetTurn();

        Console.instance.Hide();

    }
    /// <summary>
    /// Type 0 places a cube and type 1 places a cube_open; other values place nothing. Every cube
    /// placed is kept so that ResetCubes can destroy it.
    /// </summary>
    public void AddCube( float x, float y, int type = 0 ) {

        if ( type == 0 ) {
            GameObject cubeObj = Instantiate( cube, new Vector3( x, y, 0 ), Quaternion.identity ) as GameObject;

            cubes.Add( cubeObj );
        }


        if ( type == 1 ) {
            GameObject cubeObj = Instantiate( cube_open, new Vector3( x, y, 0 ), Quaternion.identity ) as GameObject;

            cubes.Add( cubeObj );
        }

    }

    public void ResetCubes() {
        for ( int i = 0 ; i < cubes.Count ; i++ ) {
            Destroy( cubes[ i ] );
        }
        cubes.Clear();
    }

}
