/*
 * Caches the Animator on Awake and sets its Attack trigger whenever enabled.
 */
using UnityEngine;

public class ThaneManLogic : MonoBehaviour
{
	private Animator _Animator;

	private void Awake()
	{
		this._Animator = base.GetComponent<Animator>();
	}

	private void Start()
	{
	}

	private void OnEnable()
	{
		this._Animator.SetTrigger("Attack");
	}
}
