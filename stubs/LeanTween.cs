// Stand-in for LeanTween: not LeanTween. A value tween advanced in the stand-in engine's frame loop,
// linear, dropped when its object is destroyed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LTDescr
{
    internal GameObject owner;
    internal Action<float> onUpdate;
    internal float from, to, time, elapsed;

    /// <summary>
    /// setEaseLinear changes nothing in this stub, because Tick interpolates every tween linearly;
    /// LeanTween uses this call to choose the tween's ease.
    /// </summary>
    public LTDescr setEaseLinear() => this;
}

public static class LeanTween
{
    static readonly List<LTDescr> running = new List<LTDescr>();

    static LeanTween()
    {
        Engine.tickers.Add(Tick);
        Engine.resetters.Add(running.Clear);
    }

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        var tween = new LTDescr { owner = gameObject, onUpdate = callOnUpdate, from = from, to = to, time = time };
        running.Add(tween);
        return tween;
    }

    static void Tick(float dt)
    {
        foreach (LTDescr tween in running.ToList())
        {
            if (tween.owner == null)
            {
                running.Remove(tween);
                continue;
            }
            tween.elapsed += dt;
            float t = tween.time <= 0 ? 1f : Mathf.Clamp01(tween.elapsed / tween.time);
            if (t >= 1f) running.Remove(tween);
            try
            {
                tween.onUpdate(tween.from + (tween.to - tween.from) * t);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
