// Replacement for iTween: each call eases a value with easeOutExpo on Engine's frames.
using System;
using System.Collections;
using UnityEngine;

public enum EaseType { easeOutExpo }

public static class iTween
{
    /// <summary>
    /// The ease argument is ignored: every tween here follows easeOutExpo, whereas iTween eases by
    /// the type it is given.
    /// </summary>
    public static void MoveTo(this GameObject g, Vector3 to, float time, float delay, EaseType ease) => Vector(to, time, delay, () => ref g.transform.position);
    public static void ScaleTo(this GameObject g, Vector3 to, float time, float delay, EaseType ease) => Vector(to, time, delay, () => ref g.transform.localScale);
    public static void RotateTo(this GameObject g, Vector3 to, float time, float delay, EaseType ease) => Vector(to, time, delay, () => ref g.transform.eulerAngles);

    public static void ColorTo(this GameObject g, Color to, float time, float delay)
    {
        var r = g.GetComponent<Renderer>();
        Engine.Run(Tween(time, delay, () => r.color, (a, f) => r.color = new(Lerp(a.r, to.r, f), Lerp(a.g, to.g, f), Lerp(a.b, to.b, f), Lerp(a.a, to.a, f))));
    }

    public static void FadeTo(this GameObject g, float alpha, float time, float delay)
    {
        var r = g.GetComponent<Renderer>();
        Engine.Run(Tween(time, delay, () => r.color.a, (a, f) => r.color.a = Lerp(a, alpha, f)));
    }

    delegate ref Vector3 Field();

    static void Vector(Vector3 to, float time, float delay, Field v) => Engine.Run(Tween(time, delay, () => v(), (a, f) => v() = new(Lerp(a.x, to.x, f), Lerp(a.y, to.y, f), Lerp(a.z, to.z, f))));

    static float Lerp(float a, float b, float f) => f < 1 ? a + (b - a) * f : b;

    static IEnumerator Tween<T>(float time, float delay, Func<T> get, Action<T, float> set)
    {
        if (delay > 0) yield return new WaitForSeconds(delay);
        var a = get();
        for (var start = Time.time; Time.time - start < time; set(a, 1 - MathF.Pow(2, -10 * (Time.time - start) / time)))
            yield return null;
        set(a, 1);
    }
}
