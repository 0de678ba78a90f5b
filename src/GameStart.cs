using LANTAVAN.AssetLibrary;
using LANTAVAN.Server;
using Mediators;
using UnityEngine;
using UserInterface.Popups;
using UserInterface.States;
using UserInterface.System;

/// <summary>
/// The game's start: creates the long-lived objects, brings up analytics, loads the title screen
/// and fetches the config; then it checks the version and starts the asset library (which goes on
/// in the background).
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
		StateMachine.LoadNewState (new TitleState ());
		// Fetched or not, the config names the file server that the asset library downloads from.
		ConfigAssistant.RetrieveConfig (result => {
			VersionCheckPopup.VersionCheck ();
			AssetLibraryAssistant.Initialize (() => Debug.Log ("GameStart - asset library ready"));
		});
	}
}
