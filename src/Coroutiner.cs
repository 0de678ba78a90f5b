using System;
using System.Collections;
using UnityEngine;

/// <summary>Runs timed actions on the player loop for static callers (on the one GameStart creates, else its own).</summary>
public class Coroutiner : MonoBehaviour
{
    private static Coroutiner _instance;

    private static Coroutiner Instance
    {
        get
        {
            if (_instance == null) _instance = FindObjectOfType<Coroutiner>();
            if (_instance == null)
            {
                var holder = new GameObject("Coroutiner");
                DontDestroyOnLoad(holder);
                _instance = holder.AddComponent<Coroutiner>();
            }
            return _instance;
        }
    }

    public static void WaitTimeThenAction(Action action, float seconds)
    {
        Instance.StartCoroutine(WaitThenAct(action, seconds));
    }

    /// <summary>Gives the call its callback; the first of its answer or the time-out (game seconds) reaches onComplete, once.</summary>
    public static void AsyncWithTimeout<T>(Action<Action<T>> asyncCall, Action<bool, T> onComplete, float timeOut)
    {
        bool done = false;
        Action<bool, T> complete = (timedOut, result) =>
        {
            if (done) return;
            done = true;
            onComplete(timedOut, result);
        };
        WaitTimeThenAction(() => complete(true, default(T)), timeOut);
        asyncCall(result => complete(false, result));
    }

    private static IEnumerator WaitThenAct(Action action, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        action();
    }
}
