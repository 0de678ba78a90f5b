using LANTAVAN.AssetLibrary;
using LANTAVAN.Server;
using Mediators;
using UnityEngine;
using UserInterface.States;
using UserInterface.System;

/// <summary>
/// The game's start: creates the long-lived objects, brings up analytics and the asset library
/// (which goes on in the background), then loads the title screen.
/// </summary>
public class GameStart : MonoBehaviour
{
	void Start ()
	{
		GameObject services = new GameObject ("Services");
		DontDestroyOnLoad (services);
		services.AddComponent<AssetLibraryInitialization> ();
		services.AddComponent<AssetLoader> ();
		services.AddComponent<AssetCache> ();
		services.AddComponent<AssetDownloader> ();
		services.AddComponent<AnnouncementDownloader> ();
		services.AddComponent<Coroutiner> ();
		services.AddComponent<AudioController> ();
		services.AddComponent<FeedHandler> ();
		Instantiate (Resources.Load<GameObject> ("CurrencyBar"));

		AnalyticsMediator.Init ();
		AnalyticsMediator.SetupDimensions ();
		AssetLibraryAssistant.Initialize (() => Debug.Log ("GameStart - asset library ready"));
		StateMachine.LoadNewState (new TitleState ());
	}
}
