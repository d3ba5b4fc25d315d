/*
 * Wraps the required TransitionFromToRuntime component to fire a callback after a delay, with
 * optional start and per-update callbacks, and lets that delayed event be cancelled.
 */
using System;
using UnityEngine;

#pragma warning disable 114,108

[RequireComponent(typeof(TransitionFromToRuntime))]
public class DelayedEventEvdarelPortable : MonoBehaviour
{
	private void Start()
	{
		// Keeps a reference that is already set and otherwise fetches the sibling component;
		// calling StartDelayedEvent before Start reaches the null check below and throws.
		this.transitionFromToRuntime = this.transitionFromToRuntime == null ?  this.GetComponent<TransitionFromToRuntime>() : this.transitionFromToRuntime;
	}

	public void StartDelayedEvent(Action actionFinish, float delay, Action actionStart = null, Action<float> updateVal = null)
	{
		if (this.transitionFromToRuntime == null)
		{
			throw new SystemException("The transition object component is null!");
		}
		if (delay == 0f)
		{
			delay = 0.02f;
		}
		this.transitionFromToRuntime.StartDelayedEvent(actionFinish, delay, actionStart);
		// Set after the start, replacing any earlier handler. A null updateVal leaves a no-op.
		this.transitionFromToRuntime.actionDuringUpdateValue = delegate(float f)
		{
			if (updateVal != null)
			{
				updateVal(f);
			}
		};
		// An exact delay of 0.25 also switches the transition's easing to Linear, while every
		// other delay leaves easeType unchanged.
		if (delay == 0.25f)
		{
			this.transitionFromToRuntime.easeType = EaseType.Linear;
		}
	}

	public void ShutDownDelayedEvent()
	{
		base.StopAllCoroutines();
		this.UnAssignOnFinish();
		this.transitionFromToRuntime.ShutDownTransition();
	}

	/// <summary>
	/// Clears the finish callback and installs an empty update handler rather than null.
	/// </summary>
	private void UnAssignOnFinish()
	{
		this.transitionFromToRuntime.actionOnFinish = null;
		this.transitionFromToRuntime.actionDuringUpdateValue = delegate(float f)
		{
		};
	}

	private void Update()
	{
	}

	private TransitionFromToRuntime transitionFromToRuntime;
}
