using System;
using Evdarel;
using UnityEngine;

#pragma warning disable 114,108

[RequireComponent(typeof(TransitionFromToRuntime))]
public class DelayedEventEvdarelPortable : MonoBehaviour
{
	private void Start()
	{
		// An already set reference is kept; otherwise the required component is used.
		this.transitionFromToRuntime = this.transitionFromToRuntime == null ?  this.GetComponent<TransitionFromToRuntime>() : this.transitionFromToRuntime;
	}

	public void StartDelayedEvent(Action actionFinish, float delay, Action actionStart = null, Action<float> updateVal = null)
	{
		if (this.transitionFromToRuntime == null)
		{
			throw new SystemException("The transition object component is null!");
		}
		// Only an exact zero becomes 0.02 seconds. Negative delays pass through.
		if (delay == 0f)
		{
			delay = 0.02f;
		}
		if (actionStart != null)
		{
			// Callbacks go on slot 0, the slot the transition starts below.
			this.transitionFromToRuntime.AddCallbackOnStart(0, actionStart);
		}
		this.transitionFromToRuntime.AddCallbackOnFinish(0, actionFinish);
		this.transitionFromToRuntime.maxTime = delay;
		this.transitionFromToRuntime.StartTransition(new TransitionSlotInfo(0), false);
		// Set after StartTransition, replacing any earlier handler. A null updateVal leaves a
		// no-op.
		this.transitionFromToRuntime.OnTransitionUpdatevalCallback = delegate(float f)
		{
			if (updateVal != null)
			{
				updateVal(f);
			}
		};
		// Exact float comparison, so only a delay of exactly 0.25 switches to linear easing.
		if (delay == 0.25f)
		{
			this.transitionFromToRuntime.easeType = EaseType.Linear;
		}
	}

	public void ShutDownDelayedEvent()
	{
		base.StopAllCoroutines();
		this.UnAssignOnFinish();
		this.transitionFromToRuntime.StopTransition();
	}

	private void UnAssignOnFinish()
	{
		this.transitionFromToRuntime.onFinish = null;
		this.transitionFromToRuntime.OnTransitionUpdatevalCallback = delegate(float f)
		{
		};
	}

	private void Update()
	{
	}

	private TransitionFromToRuntime transitionFromToRuntime;
}
