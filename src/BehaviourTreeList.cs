/*
 * Builds behaviour trees for the player, enemies and projectiles from composite and leaf nodes,
 * and each call builds fresh nodes. Leaves share state through the tree's data store. They decide
 * a turn by writing bt.computedAction and bt.computedInfo, and the last one to write wins. With
 * the usual semantics, a sequence stops at its first failing child and a selector at its first
 * succeeding one. An inverter flips its child's result and a succeeder reports success. The order
 * of AddChild calls on one parent is the order its children are tried.
 */
using UnityEngine;

public class BehaviourTreeList
{
	// ==========================================================
	// player behaviour
	// bound to player
	// ==========================================================

	public static INode PlayerBehaviour()
	{
		// The first layer_1 branch to succeed settles the turn: WASD move or melee, then context
		// input, then the chosen action. Node_ReturnRangeTiles runs afterwards, and only if one of
		// them succeeded.
		INode root = new Node_Sequence();
		INode layer_1 = root.AddChild(new Node_Selector());
		layer_1.AddChild(Manual_Movement_Attack());
		layer_1.AddChild(ContextSensitiveInput());

		root.AddChild(new Node_ReturnRangeTiles());

		// The action branch needs a chosen UI action that is off cooldown and whose target and
		// position needs are met, and then Node_SetAction runs.
		INode child_action_processor = layer_1.AddChild(new Node_Sequence());
		child_action_processor.AddChild(new Node_IsDesiredActionSet());
		child_action_processor.AddChild(new Node_IsDesiredActionOnCooldown());
		INode child_layer_action = child_action_processor.AddChild(new Node_Selector());

		// The inverter lets through actions that need no target; the others fail this tick unless
		// a valid target is clicked. The position selector below works the same way.
		INode child_layer_action_neg_target = child_layer_action.AddChild(new Node_Inverter());
		child_layer_action_neg_target.AddChild(new Node_IsTargetRequiredByAction());
		
		INode child_layer_action_pos_target = child_layer_action.AddChild(new Node_Sequence());
		child_layer_action_pos_target.AddChild(new Node_RequestRangeTiles());
		child_layer_action_pos_target.AddChild(new Node_PollForTarget());

		INode child_layer_vector = child_action_processor.AddChild(new Node_Selector());
		INode child_layer_vector_neg_position = child_layer_vector.AddChild(new Node_Inverter());
		child_layer_vector_neg_position.AddChild(new Node_IsVectorRequiredByAction());

		INode child_layer_vector_pos_position = child_layer_vector.AddChild(new Node_Sequence());
		child_layer_vector_pos_position.AddChild(new Node_RequestRangeTiles());
		child_layer_vector_pos_position.AddChild(new Node_PollForVector());

		child_action_processor.AddChild(new Node_SetAction());


		return root;
	}

	public static INode ContextSensitiveInput()
	{
		// Branch 1 succeeds only after a pickup click; otherwise Node_ItemPickUpUpdate brings the
		// panel in line with the tile and fails, letting branch 2 run.
		INode root = new Node_Selector();

		// first branch
		INode branch_1 = root.AddChild(new Node_Sequence());
		branch_1.AddChild(new Node_ItemPickUpUpdate());
		branch_1.AddChild(new Node_Perform_DoNothing());

		// second branch
		INode branch_2 = root.AddChild(new Node_Sequence());
		branch_2.AddChild(new Node_IsContextButtonPressed());
		// Branch 2 runs in the order Space, inverter, DoNothing. Off an exit, the inner sequence
		// fails, the inverter succeeds and the turn idles. On an exit, the inner sequence
		// succeeds, the inverter fails and DoNothing is skipped, so the exit action is kept.
		INode branch_2_layer_1 = branch_2.AddChild(new Node_Inverter());
		branch_2.AddChild(new Node_Perform_DoNothing());

		INode branch_2_layer_2 = branch_2_layer_1.AddChild(new Node_Sequence());
		branch_2_layer_2.AddChild(new Node_IsExitOnTile());
		branch_2_layer_2.AddChild(new Node_SetExitOnTile());
		branch_2_layer_2.AddChild(new Node_TakeExit());

		return root;
	}
	
	public static INode Manual_Movement_Attack()
	{
		// Continues only when WASD gives a destination that is not solid; an enemy there is melee
		// attacked, otherwise the owner moves.
		INode root = new Node_Sequence();
		root.AddChild(new Node_PollForWASDInput());
		INode layer_1 = root.AddChild(new Node_Inverter());
		layer_1.AddChild(new Node_IsDestPointOnSolidTile());
		
		INode layer_2 = root.AddChild(new Node_Selector());
		
		INode layer_2_positive_branch = layer_2.AddChild(new Node_Sequence());
		layer_2_positive_branch.AddChild(new Node_IsEnemyInDestinationPoint());
		layer_2_positive_branch.AddChild(new Node_SetTargetActorInDestPos());
		layer_2_positive_branch.AddChild(new Node_Perform_MeleeAttack());
		
		layer_2.AddChild(new Node_MoveToDestinationPoint());
		
		return root;
	}

	public static INode FindTargetAndPath()
	{
		// Tries a visible target and a path to it, else a path to the last seen position unless
		// that position is Vector2.zero.
		INode layer_0 = new Node_Selector();
		INode first_branch = layer_0.AddChild(new Node_Sequence());

		first_branch.AddChild(new Node_FindTarget());
		first_branch.AddChild(new Node_FindPathToTarget(false));

		INode second_branch = layer_0.AddChild(new Node_Sequence());
		INode layer_1 = second_branch.AddChild(new Node_Inverter());
		layer_1.AddChild(new Node_IsLastSeenTargetPositionNull());
		second_branch.AddChild(new Node_FindPathToLastSeenTargetPosition(false));

		return layer_0;
	}
	
	/// Improved enemy chase behaviour
	#region improved
	public static INode ImprovedEnemyChase(INode enemyBehaviour)
	{
		INode root = new Node_Sequence(); // sequence

		INode success_succeeder = root.AddChild(new Node_Succeeder()); // always return success

		root.AddChild(CheckForTrap()); // check for trap when entering tile

		// primary layer
		INode layer_1 = success_succeeder.AddChild(new Node_Sequence()); // main layer
		// When neither yields a path, the inverted DoNothing sets an idle action and fails, ending
		// the main sequence with the enemy idle.
		INode layer_1_branch_1 = layer_1.AddChild(new Node_Selector());
		
		INode layer_1_branch_1_branch_1 = layer_1_branch_1.AddChild(FindTargetAndPath()); // find target, find path to target

		INode layer_1_branch_1_branch_2 = layer_1_branch_1.AddChild(new Node_Inverter());
		layer_1_branch_1_branch_2.AddChild(new Node_Perform_DoNothing());

		layer_1.AddChild(new Node_SetDestPointAsOwnerPos());

		layer_1.AddChild(CheckForTrap());

		// At the path end the last seen position is cleared and the given enemy behaviour runs,
		// with its result turned into success; otherwise the enemy steps along the path.
		INode layer_1_branch_2 = layer_1.AddChild(new Node_Selector());

		INode layer_2_branch_first = layer_1_branch_2.AddChild(new Node_Sequence());

		layer_2_branch_first.AddChild(new Node_IsPathEndReached());
		layer_2_branch_first.AddChild(new Node_Set_LastSeenTargetPosition_To_Null());

		INode layer_2_branch_first_succeeder = layer_2_branch_first.AddChild(new Node_Succeeder()); // move on as success

		layer_2_branch_first_succeeder.AddChild(enemyBehaviour); // do enemy behaviour

		INode layer_1_branch_2_sequence = layer_1_branch_2.AddChild(new Node_Sequence());
		layer_1_branch_2_sequence.AddChild(new Node_UpdateDestPos());

		INode layer_3_branch_2 = layer_1_branch_2_sequence.AddChild(new Node_Selector());
		INode layer_4_branch_1 = layer_3_branch_2.AddChild(new Node_Sequence());

		// Any actor on the next tile, of either faction, blocks the step and the turn idles.
		layer_4_branch_1.AddChild(new Node_IsActorInDestinationPoint());
		layer_4_branch_1.AddChild(new Node_Perform_DoNothing());

		layer_3_branch_2.AddChild(new Node_MoveToDestinationPoint());
		
		return layer_1;
	}
	#endregion

	// a node that checks for trap and performs the traps action
	public static INode CheckForTrap()
	{
		// The succeeder lets callers place this in a sequence without a missing trap stopping it.
		INode root = new Node_Succeeder();
		INode sequence = root.AddChild(new Node_Sequence());

		sequence.AddChild(new Node_IsTrapInDestPoint());
		sequence.AddChild(new Node_TriggerTrap());

		return root;
	}

	/// <param name="radius">the aggro radius of the agent, when not radiused by its own stats</param>
	public static INode ChaseEnemyInRange(int radius)
	{
		// Through EquipInventoryOnce, the first tick equips and then fails, ending that tick with
		// an idle action; later ticks pass straight through.
		INode root = new Node_Sequence();

		// first equip inventory once
		root.AddChild(EquipInventoryOnce());

		// second get any targets within range
		INode layer_1 = root.AddChild(new Node_Selector());

		// Keeps a set target while it is within the aggro radius, else searches for the closest
		// enemy; that node's creation hook stores radius as this aggro radius.
		INode found = layer_1.AddChild(new Node_Sequence());
		found.AddChild(new Node_IsTargetActorSet());
		found.AddChild(new Node_IsTargetActorInRange());

		layer_1.AddChild(new Node_GetClosestEnemyInCircle(radius));

		INode not_found = layer_1.AddChild(new Node_Inverter());
		not_found.AddChild(new Node_Perform_DoNothing()); // do nothing

		// third path to it
		INode path_to_target = root.AddChild(new Node_Sequence());
		path_to_target.AddChild(new Node_FindPathToTarget(false));
		path_to_target.AddChild(new Node_TraversePath());

		// fourth perform its action to that point
		root.AddChild(new Node_AI_Man());

		return root;
	}

	public static INode EquipInventoryOnce()
	{
		INode root = new Node_Inverter();
		INode first_time = root.AddChild(new Node_Sequence());
		first_time.AddChild(new Node_IsItemEquipNeeded());
		first_time.AddChild(new Node_EquipInventory());

		return root;
	}

	public static INode Idle()
	{
		return new Node_Perform_DoNothing();
	}


	public static INode Projectile_Straight_Behaviour()
	{
		// Setup runs only while no path is stored, building one from the owner's
		// straight-projectile target position.
		INode root = new Node_Sequence();

		// set up the projectile
		INode layer_1 = root.AddChild(new Node_Selector());

		layer_1.AddChild(new Node_IsPathSet());
		
		INode layer_2 = layer_1.AddChild(new Node_Sequence());
		layer_2.AddChild(new Node_SetTargetFromProjectileStraightAction());
		layer_2.AddChild(new Node_FindPathFromVector(true));
		layer_2.AddChild(new Node_SetDestPointAsOwnerPos());

		// check if enemy in current space
		INode layer_3 = root.AddChild(new Node_Inverter());
		INode layer_4 = layer_3.AddChild(new Node_Sequence());

		layer_4.AddChild(new Node_IsEnemyInDestinationPoint());
		layer_4.AddChild(new Node_SetTargetActorInDestPos());
		layer_4.AddChild(new Node_Perform_ProjectileStraight());

		// check if at end of path - if so destroy itself
		INode layer_5 = root.AddChild(new Node_Inverter());
		INode layer_6 = layer_5.AddChild(new Node_Sequence());
		layer_6.AddChild(new Node_IsPathEndReached());
		layer_6.AddChild(new Node_Perform_DestroySelf());

		INode layer_7 = root.AddChild(new Node_Selector());

		INode layer_8 = layer_7.AddChild(new Node_Sequence());

		layer_8.AddChild(new Node_UpdateDestPos());
		
		// check if enemy in current space
		layer_8.AddChild(new Node_IsEnemyInDestinationPoint());
		layer_8.AddChild(new Node_SetTargetActorInDestPos());
		layer_8.AddChild(new Node_Perform_ProjectileStraight());

		// move bitch
		layer_7.AddChild(new Node_MoveToDestinationPoint());

		
		return root;
	}

	public static INode Condition_Fire()
	{
		// An opposing actor on the owner's own tile leads to Node_PerformCondition_Fire, which
		// throws; otherwise the turn idles.
		INode root = new Node_Selector();

		INode layer_1 = root.AddChild(new Node_Sequence());
		layer_1.AddChild(new Node_IsEnemyInOwnerPosition());
		layer_1.AddChild(new Node_PerformCondition_Fire());

		root.AddChild(new Node_Perform_DoNothing());

		return root;
	}
}
