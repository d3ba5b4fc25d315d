/*
 * On non-editor runs, registers this component as the GameAnalytics listener and requests tracking
 * authorization; its four result callbacks take no action.
 */
using GameAnalyticsSDK;
using UnityEngine;

namespace Meltador.EvreFen.Internal.Analytics
{
	public class GameAnalyticsManager : MonoBehaviour, IGameAnalyticsATTListener
	{
		private void Start()
		{
			if (!Application.isEditor)
			{
				// Registering first lets the request's result reach this object.
				GameAnalytics.SetATTListener(this);
				GameAnalytics.RequestTrackingAuthorization();
			}
		}

		public void GameAnalyticsATTListenerNotDetermined()
		{
		}

		public void GameAnalyticsATTListenerRestricted()
		{
		}

		public void GameAnalyticsATTListenerDenied()
		{
		}

		public void GameAnalyticsATTListenerAuthorized()
		{
		}
	}
}
