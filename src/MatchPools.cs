/*
 * Hands out score bubbles from a stack of free ones and makes a new bubble when the stack is
 * empty, then takes them back. On Awake it sets itself as Instance, fills the stack up to
 * preloadCount and preloads both text pools.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game view's pools: the score bubbles it hands out and takes back, and the combo text pools
/// it preloads.
/// </summary>
public class MatchPools : MonoBehaviour, IPool
{
	public static MatchPools Instance { get; private set; }

	public ScoreBubble scoreBubble;
	public int preloadCount = 8;
	public FinalTextPool finalTextPool;
	public TextMeshGamePool textMeshGamePool;

	private Stack<ScoreBubble> _free = new Stack<ScoreBubble> ();

	void Awake ()
	{
		Instance = this;
		Preload ();
		finalTextPool.Preload ();
		textMeshGamePool.Preload ();
	}

	void OnDestroy ()
	{
		if (Instance == this) {
			Instance = null;
		}
	}

	public ScoreBubble GetScoreBubble ()
	{
		return (ScoreBubble)GetObject ();
	}

	public IPoolable GetObject ()
	{
		var bubble = _free.Count > 0 ? _free.Pop () : Make ();
		bubble.Begin ();
		return bubble;
	}

	public void ReturnObject (IPoolable obj)
	{
		var bubble = obj as ScoreBubble;
		// The Contains check stops a bubble returned twice from being pushed twice, which would
		// later hand it to two callers at once.
		if (bubble != null && !_free.Contains (bubble)) {
			_free.Push (bubble);
		}
	}

	public void Preload ()
	{
		while (_free.Count < preloadCount) {
			_free.Push (Make ());
		}
	}

	ScoreBubble Make ()
	{
		var bubble = Instantiate (scoreBubble);
		bubble.Pool = this;
		bubble.transform.SetParent (transform);
		bubble.gameObject.SetActive (false);
		return bubble;
	}
}
