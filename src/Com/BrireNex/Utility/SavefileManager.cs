/*
 * Unity component with save and load calls for GameplayData: saving writes nothing and loading
 * always returns null.
 */
using UnityEngine;
using System.Runtime.Serialization.Json;

namespace Com.BrireNex.Utility
{
    public class SavefileManager : MonoBehaviour
    {
        public void SaveGameData(GameplayData gameplayData)
        {
        }

        public GameplayData LoadGameData()
        {
            return null;
        }
    }
}
