/*
 * Starts the Facebook SDK when this component wakes, or reuses an existing startup, then reports
 * an app activation through InitCallback.
 */
using Facebook.Unity;
using UnityEngine;

namespace Meltador.EvreFen.Internal.Analytics
{
	public class FacebookManager : MonoBehaviour
	{
		private void Awake()
		{
			if (!FB.IsInitialized)
			{
				// Activation waits for the asynchronous init callback.
				FB.Init(delegate
				{
					InitCallback();
				});
			}
			else
			{
				((Component)FB.Mobile).gameObject.SendMessage("OnAppLinkResponse", SendMessageOptions.DontRequireReceiver);
				InitCallback();
			}
		}

		private void InitCallback()
		{
			FB.ActivateApp();
		}

		private void OnHideUnity(bool isGameShown)
		{
		}
	}
}
