// Stand-in for the Facebook SDK (Facebook.Unity): not Facebook, a service that is not reached. Init
// marks it initialised and calls back; ActivateApp counts the activations it would send.
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public static class FB
    {
        static Component mobile;

        public static bool IsInitialized { get; private set; }
        public static int initCalls { get; private set; }
        public static int appActivations { get; private set; }

        /// <summary>The SDK's component on its own object, which receives its messages.</summary>
        public static Component Mobile => mobile ? mobile : mobile = new GameObject("FacebookMobile").transform;

        public static void Init(InitDelegate onInitComplete)
        {
            initCalls++;
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() => appActivations++;
    }
}
