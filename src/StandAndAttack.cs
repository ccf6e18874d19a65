/*
 * Holds the flags for a stand-and-attack behaviour: telegraphing, attacking, able to attack and in
 * range. initStandAndAttack stores the timings and range and resets the flags. enterState and
 * exitState turn attacking on and off, and updateState starts a telegraph cycle when attacking is
 * enabled and the target counts as in range. Callers read the flags through the getters.
 */
using UnityEngine;

public class StandAndAttack : MonoBehaviour
{
	#region Fields
	
	private int _currentDirection;

	private GameObject _badguyReference;

	private float _attackRange;
	private float _telegraphTime;
	private float _attackTime;
	private float _attackRecoveryTime;

	private bool _facePlayer;

	private int _attackState;

	private bool _isTelegraphing;
	private bool _isAttacking;
	private bool _isAbleToAttack;
	private bool _isInRange;

	#endregion

	// Use this for initialization
	void Start ()
	{
	
	}

	#region Init Methods
	/// <summary>
	/// The range defaults to 25; a range of 0 or less marks the target as always in range, for
	/// example initStandAndAttack(0.5f, 0.3f, 1f, 0) starts with _isInRange true.
	/// </summary>
	public void initStandAndAttack (float telegraphTime, float attackTime, float attackRecoveryTime, float attackRange = 25, bool alwaysFacePlayer = false)
	{
		_attackRange = attackRange;
		_telegraphTime = telegraphTime;
		_attackTime = attackTime;
		_attackRecoveryTime = attackRecoveryTime;

		_facePlayer = alwaysFacePlayer;
			
		_isTelegraphing = false;
		_isAttacking = false;
		_isAbleToAttack = false;

		if(_attackRange > 0)
			_isInRange = false;
		else
			_isInRange = true;

	}
	#endregion

	#region State Management and Behavior

	/// <summary>
	/// Clearing _isAbleToAttack means updateState starts only one cycle for each enableAttack.
	/// </summary>
	private void startAttackCycle()
	{
		_isAbleToAttack = false;
		_isAttacking = false;
		_isTelegraphing = true;

	}

	private void startAttack()
	{
		_isTelegraphing = false;
		_isAttacking = true;
		_isAbleToAttack = false;
	}

	private void startCooldown()
	{
		_isAttacking = false;
		_isTelegraphing = false;
		_isAbleToAttack = false;
	}

	private void enableAttack()
	{
		_isAttacking = false;
		_isTelegraphing = false;

		_isAttacking = false;
		_isAbleToAttack = true;
	}

	private void notAttacking()
	{
		_isAttacking = false;
	}

	private void disableAttack()
	{
		_isAbleToAttack = false;
	}

	public void enterState()
	{
		enableAttack ();
	}

	public void exitState()
	{
		disableAttack ();
	}

	public void updateState ()
	{
		if(_attackRange > 0)
		{

		}




		if (_facePlayer == true)
		{

		}

		// An attack needs both flags; with a positive range, _isInRange starts false and stays
		// false until something sets it.
		if(_isAbleToAttack == true && _isInRange == true)
		{
			startAttackCycle();
		}




	}
	#endregion

	#region Getters
	public bool getIsInRange()
	{
		return _isInRange;
	}
	
	public bool getIsAttacking()
	{
		return _isAttacking;
	}

	public bool getIsAbleToAttack()
	{
		return _isAbleToAttack;
	}

	public int getCurrentDirection()
	{
		return _currentDirection;
	}

	public bool getIsTelegraphing()
	{
		return _isTelegraphing;
	}

	#endregion
}
