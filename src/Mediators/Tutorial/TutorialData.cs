/*
 * Defines the game's scripted tutorial content as two static lists of TutorialSet: one built in a
 * fixed order, the other of independent sets. Each set holds TutorialStep entries that pair a
 * GamePosition with an IsReady predicate and an action. The static constructor assembles the sets
 * once from delegates kept in static fields. Actions mostly spawn TipPopup through PopupMachine,
 * lock game control and add TutorialDarkener overlays. Many pass a removal callback that calls
 * CheckForStep, so TutorialMediator re-evaluates a position as soon as a tip closes and several
 * steps at one position can run in a chain.
 */
using UnityEngine;
using System.Collections.Generic;
using UserInterface;
using LANTAVAN.Server;
using UserInterface.System;
using UserInterface.Overlays;
using Purchasing;
using UserInterface.States;
using SocialModule;
using RestaurantBuilding;

namespace Mediators.Tutorial
{
	public class TutorialData 
	{
		/// <summary>
		/// Filled by the static constructor in the order of its Add calls; nothing else in this
		/// class reorders it.
		/// </summary>
		public static List<TutorialSet> LinearSets;
		/// <summary>
		/// Every set added here passes -1 as its integer argument and is gated by its own IsReady
		/// predicate, mostly on CheckPointsCleared entries, celebrity state or screen shape.
		/// </summary>
		public static List<TutorialSet> NonLinearSets;

		//Tutorial linear flow segments
		#region Intro Tutorial
		static IsReady Check0_0 = () =>
		{			
			// Always ready, so the intro's first step depends only on its GamePosition, Title,
			// being reached.
			return true;
		};
		static System.Action TryTutorial0_0 = () =>
		{
			// Returns without spawning anything when SocialMediator.LoggedInToFb reports true, so
			// tip 40 appears only when that call is false.
			if(SocialMediator.LoggedInToFb()) return;

			ShowTip(40, CloseTrigger.HandleSelf);
		};
		
		static IsReady Check0_1 = () =>
		{			
			return true;
		};
		static System.Action TryTutorial0_1 = () =>
		{
			// The lambda is passed as the tip's onRemove callback. It plays the landing panel's
			// first fly-in only if a LandingPanel exists, then plays the sound in either case.
			ShowTip(0, CloseTrigger.NextTap, () =>
			{
				// FindObjectOfType returns null when no LandingPanel object is loaded, hence the
				// check before PlayFirstFlyIn.
				LandingPanel panel = GameObject.FindObjectOfType<LandingPanel>();
				if (panel != null)
				{
					panel.PlayFirstFlyIn();
				}

				AudioController.Instance.PlaySound("FirstTimeSquareUnlocks");
			});
		};
		#endregion
		
		#region Level 0 Tutorial

		static IsReady Check1_0 = () =>
		{			
			// InLevel(0) holds only while MatchMediator.CurrentLevelIndex is 0, so this step
			// cannot fire in another level even when the GamePosition matches.
			return InLevel(0);
		};
		static System.Action TryTutorial1_0 = () =>
		{
			// Control is locked before the tip spawns. Passing two booleans selects the lock-flag
			// overload of ShowTip, here lockGameOnEntry false and lockGameOnExit true.
			ControlAssistant.LockGameControl = true;
			ShowTip(1, CloseTrigger.NextMatch, false, true);
			// The darkener is created after the tip and keyed by a layout name. The same
			// tip-then-darkener order, each with a distinct name, repeats in the level steps
			// below.
			TutorialDarkener.Create( "Level0A" );
		};
		static IsReady Check1_1 = () =>
		{			
			return InLevel(0);
		};
		static System.Action TryTutorial1_1 = () =>
		{
			ControlAssistant.LockGameControl = true;
			ShowTip(2, CloseTrigger.NextMatch, false, true);
			TutorialDarkener.Create( "Level0B" );
		};
		static IsReady Check1_2 = () =>
		{			
			return InLevel(0);
		};
		static System.Action TryTutorial1_2 = () =>
		{
			// This closing step of the set passes lockGameOnEntry true and lockGameOnExit false,
			// and creates no darkener, unlike the two steps before it.
			ShowTip(3, CloseTrigger.NextTap, true, false);
		};
		#endregion

		#region Level 2 Tutorial

		static IsReady Check2_0 = () =>
		{			
			// The labelled regions compare against one less than their label: Level 2 checks index
			// 1, Level 5 checks 4 and Level 30 checks 29.
			return InLevel(1);
		};
		static System.Action TryTutorial2_0 = () =>
		{
			ControlAssistant.LockGameControl = true;
			ShowTip(4, CloseTrigger.NextMatch, false, true);
			TutorialDarkener.Create( "Level1A" );
		};
		static IsReady Check2_1 = () =>
		{			
			return InLevel(1);
		};
		static System.Action TryTutorial2_1 = () =>
		{
			ControlAssistant.LockGameControl = true;
			// The removal callback asks TutorialMediator to check InGame again at once, so the
			// set's next InGame step can be considered as soon as tip 5 closes.
			ShowTip(5, CloseTrigger.NextTap, true, true, 
				() => {CheckForStep(GamePosition.InGame);} );
			TutorialDarkener.Create( "Level1B" );
		};
		static IsReady Check2_2 = () =>
		{			
			return InLevel(1);
		};
		static System.Action TryTutorial2_2 = () =>
		{
			ControlAssistant.LockGameControl = true;
			ShowTip(6, CloseTrigger.NextMatch, false, true);
			TutorialDarkener.Create( "Level1C" );
		};
		static IsReady Check2_3 = () =>
		{			
			return InLevel(1);
		};
		static System.Action TryTutorial2_3 = () =>
		{
			ShowTip(7, CloseTrigger.NextTap, true, false);
		};
		#endregion

		#region Level 3 Tutorial

		static IsReady Check3_0 = () =>
		{			
			return InLevel(2);
		};
		static System.Action TryTutorial3_0 = () =>
		{
			ControlAssistant.LockGameControl = true;
			ShowTip(8, CloseTrigger.NextMatch, false, true);
			TutorialDarkener.Create( "Level2A" );
		};
		static IsReady Check3_1 = () =>
		{			
			return InLevel(2);
		};
		static System.Action TryTutorial3_1 = () =>
		{
			ControlAssistant.LockGameControl = true;
			ShowTip(9, CloseTrigger.NextMatch, false, true);
			TutorialDarkener.Create( "Level2B" );
		};
		static IsReady Check3_2 = () =>
		{			
			return InLevel(2);
		};
		static System.Action TryTutorial3_2 = () =>
		{
			ShowTip(10, CloseTrigger.NextTap, true, false);
		};
		#endregion
		#region Level 4 Tutorial

		static IsReady Check4_0 = () =>
		{			
			return InLevel(3);
		};
		static System.Action TryTutorial4_0 = () =>
		{
			ControlAssistant.LockGameControl = true;
			// Both lock flags are false here, while the NextMatch tips of the earlier levels pass
			// true for lockGameOnExit.
			ShowTip(19, CloseTrigger.NextMatch, false, false);
			TutorialDarkener.Create( "Level3A" );
		};
		static IsReady Check4_2 = () =>
		{			
			// Always ready, so the only gate on this step is reaching the WinPopup position. It
			// does not check the level index.
			return true;
		};
		static System.Action TryTutorial4_2 = () =>
		{
			// Tip 26 is deferred 2.5 seconds through Coroutiner. The final true is passed to
			// PopupMachine.Spawn as concurrent.
			Coroutiner.WaitTimeThenAction(() => 
			{
				ShowTip(26, CloseTrigger.NextTap, false, false, null, true);
			}, 2.5f);
		};
		#endregion

		#region Level 5 Tutorial

		static IsReady Check5_0 = () =>
		{			
			return InLevel(4);
		};
		static System.Action TryTutorial5_0 = () =>
		{
			ControlAssistant.LockGameControl = true;
			ShowTip(20, CloseTrigger.NextMatch, false, true);
			TutorialDarkener.Create( "Level4A" );
		};
		static IsReady Check5_1 = () =>
		{			
			return InLevel(4);
		};
		static System.Action TryTutorial5_1 = () =>
		{
			// This step leaves LockGameControl unchanged and passes false for both lock flags,
			// while still adding a darkener.
			ShowTip(21, CloseTrigger.NextMatch, false, false);
			TutorialDarkener.Create( "Level4B" );
		};
		static IsReady Check5_2 = () =>
		{			
			return InLevel(4);
		};
		static System.Action TryTutorial5_2 = () =>
		{
			ShowTip(22, CloseTrigger.NextTap, false, false);
		};
		#endregion

		#region Spatula Tutorial

		static IsReady Check6_0 = () =>
		{			
			return InLevel(5);
		};
		static System.Action TryTutorial6_0 = () =>
		{
			ControlAssistant.LockGameControl = true;
			// Tip 23 uses NextTap with both lock flags true, and its removal callback checks
			// InGame again, which leads into Check6_1's step.
			ShowTip(23, CloseTrigger.NextTap, true, true, 
				()=>{CheckForStep(GamePosition.InGame);});
			TutorialDarkener.Create( "Level5A" );
		};
		static IsReady Check6_1 = () =>
		{			
			return InLevel(5);
		};
		static System.Action TryTutorial6_1 = () =>
		{			
			// This is the only place in the class that sets LockGameControl to false.
			ControlAssistant.LockGameControl = false;
			ShowTip(24, CloseTrigger.NextMatch, false, false);
			TutorialDarkener.Create( "Level5B" );
		};
		static IsReady Check6_2 = () =>
		{			
			return InLevel(5);
		};
		static System.Action TryTutorial6_2 = () =>
		{
			// The popup shows a count of 3 for Spatula, the same count that this set's callback in
			// the constructor grants through UpdateVirtualGoods.
			PopupMachine.Spawn(new BoosterUnlockedPopup("Spatula", BoosterType.Spatula, 3), false);
		};
		#endregion

		#region Firework Unlock

		static IsReady Check7_2 = () =>
		{			
			return InLevel(7);
		};
		static System.Action TryTutorial7_2 = () =>
		{
			PopupMachine.Spawn(new BoosterUnlockedPopup("Firework", BoosterType.Firework, 3), false);
		};
		#endregion
		
		#region Level Ten Windmill Objective

		static IsReady Check8_2 = () =>
		{			
			return InLevel(9);
		};
		static System.Action TryTutorial8_2 = () =>
		{
			CurrencyBar.Instance.Show(true);
			// The reward callback moves the premium display's particle source, credits 50 Premium
			// through Bank, and reports the same 50 to analytics with the reason "Reward".
			PopupMachine.Spawn(new RewardPopup("Reward_Diamond", () => 
				{
					Global.PremiumCurrencyDisplay.SetParticleSource( new Vector3(0.66f, 2.5f, 9.5f) );
					Bank.CreditCurrency( Currency.Premium, 50);

					AnalyticsMediator.FireReceivcedCurrency(Currency.Premium.ToString(), 50, string.Empty, "Reward");
				}, 50));		
			// Runs right after the reward popup is spawned and does not wait for the popup's
			// callback.
			RateRequestPopup.CheckRatePopup(true);
		};
		#endregion

		#region Level Ten Flag Unlock

		static IsReady Check9_0 = () =>
		{			
			return true;
		};
		static System.Action TryTutorial9_0 = () =>
		{
			// Freeze stays true until the removal callback of tip 28 in TryTutorial9_1 clears it,
			// so these two steps must run in this order.
			TooterFeedPopUp.Freeze = true;
			FeedHandler.Instance.TriggerFeedMessage(5001, true);
			// After one second the mediator checks Landing again, which lets the set's next
			// Landing step, TryTutorial9_1, be considered without another position change.
			Coroutiner.WaitTimeThenAction(()=>{CheckForStep(GamePosition.Landing);},1f);
		};
		static IsReady Check9_1 = () =>
		{			
			return true;
		};
		static System.Action TryTutorial9_1 = () =>
		{
			// This removal callback is the only place in the class that sets
			// TooterFeedPopUp.Freeze back to false.
			ShowTip(28, CloseTrigger.StateChange, ()=>{TooterFeedPopUp.Freeze = false;} );
		};
		static IsReady Check9_2 = () =>
		{			
			return true;
		};
		static System.Action TryTutorial9_2 = () =>
		{
			// AllowLandscape is set to true only in the restaurant set's final step. The celeb
			// steps and celebCamera set it to false.
			ScreenRotation.AllowLandscape = false;
			// Uses the onRemove overload with concurrent true. When the tip closes, its callback
			// checks Celeb again so that TryTutorial9_3 can follow.
			ShowTip(29, CloseTrigger.HandleSelf, ()=>{CheckForStep(GamePosition.Celeb);}, true);
		};
		static IsReady Check9_3 = () =>
		{			
			return true;
		};
		static System.Action TryTutorial9_3 = () =>
		{
			ScreenRotation.AllowLandscape = false;
			// The null third argument resolves to the onRemove overload, because null cannot
			// convert to the bool lockGameOnEntry of the other overload.
			ShowTip(30, CloseTrigger.NextTap, null, true);
		};

		#endregion

		#region Pot Unlock

		static IsReady Check10_2 = () =>
		{			
			return InLevel(11);
		};
		static System.Action TryTutorial10_2 = () =>
		{
			PopupMachine.Spawn(new BoosterUnlockedPopup("Pot", BoosterType.Pot, 3), false);
		};
		#endregion
		
		#region Matchbox Unlock

		static IsReady Check11_2 = () =>
		{			
			return InLevel(13);
		};
		static System.Action TryTutorial11_2 = () =>
		{
			PopupMachine.Spawn(new BoosterUnlockedPopup("Matchbox", BoosterType.Matchbox, 3), false);
		};
		#endregion

		#region Level 15 Notification Prompt Unlock

		static IsReady Check12_0 = () =>
		{			
			// Exact equality: a player with 15 completed levels passes, while one first reaching
			// Landing with 16 completed does not satisfy this check.
			return ProgressionMediator.GetCompletedLevels() == 15;
		};
		static System.Action TryTutorial12_0 = () =>
		{
			PopupMachine.Spawn(new NotificationsPopup());
		};
		#endregion

		#region Swap Unlock

		static IsReady Check13_2 = () =>
		{			
			return InLevel(17);
		};
		static System.Action TryTutorial13_2 = () =>
		{
			PopupMachine.Spawn(new BoosterUnlockedPopup("Swap", BoosterType.Swap, 3), false);
		};
		#endregion
		
		#region Airdrop Unlock

		static IsReady Check14_2 = () =>
		{			
			return InLevel(21);
		};
		static System.Action TryTutorial14_2 = () =>
		{
			PopupMachine.Spawn(new BoosterUnlockedPopup("Airdrop", BoosterType.Airdrop, 3), false);
		};
		#endregion

		#region Level 30 Special Tiles

		static IsReady Check16_0 = () =>
		{			
			return InLevel(29);
		};
		static System.Action TryTutorial16_0 = () =>
		{
			// Spawns TipPopup directly instead of through ShowTip, so it uses no lock flags or
			// callback and calls Spawn without a concurrent argument.
			PopupMachine.Spawn(new TipPopup(31, CloseTrigger.NextTap));
		};
		static IsReady Check16_1 = () =>
		{			
			return InLevel(29);
		};
		static System.Action TryTutorial16_1 = () =>
		{
			PopupMachine.Spawn(new TipPopup(32, CloseTrigger.ShortDelay));
		};
		static IsReady Check16_2 = () =>
		{			
			// Both Level 30 steps wait for SpecialDropped, but this one also needs three or fewer
			// droppables. With 4 remaining it returns false, with 3 it returns true.
			return InLevel(29) && MatchMediator.DroppablesRemaining() <= 3;
		};
		static System.Action TryTutorial16_2 = () =>
		{
			PopupMachine.Spawn(new TipPopup(33, CloseTrigger.ShortDelay));
		};

		#endregion

		#region Multi Unlock

		static IsReady Check17_2 = () =>
		{			
			return InLevel(32);
		};
		static System.Action TryTutorial17_2 = () =>
		{
			PopupMachine.Spawn(new BoosterUnlockedPopup("Multi", BoosterType.Multi, 3), false);
		};
		#endregion
		#region Blowtorch Unlock

		static IsReady Check18_2 = () =>
		{			
			return InLevel(35);
		};
		static System.Action TryTutorial18_2 = () =>
		{
			PopupMachine.Spawn(new BoosterUnlockedPopup("Blowtorch", BoosterType.Blowtorch, 3), false);
		};
		#endregion
		
		#region Burner Special Dish Tutorial

		static IsReady Check19_2 = () =>
		{			
			return InLevel(91);
		};
		static System.Action TryTutorial19_2 = () =>
		{
			ControlAssistant.LockGameControl = true;
			// This is the only step whose tip removal callback removes the darkener itself. The
			// darkener is created just after the tip spawns.
			ShowTip(41, CloseTrigger.NextTap, true, false, () => TutorialDarkener.Remove());
			TutorialDarkener.Create( "Level92A" );
		};
		#endregion
		#region Burner Killer

		static IsReady Check20_2 = () =>
		{			
			return InLevel(134);
		};
		static System.Action TryTutorial20_2 = () =>
		{
			ShowTip(42, CloseTrigger.NextTap, true, false);
		};
		#endregion
		
		/// <summary>
		/// C# runs the static field initializers above before this body, so every Check and
		/// TryTutorial delegate is already assigned when it is referenced here. The body runs once,
		/// before LinearSets or NonLinearSets is first read.
		/// </summary>
		static TutorialData()
		{
			List<TutorialSet> lin = new List<TutorialSet>();
			// The intro set runs its Title step first and its Landing step second, and passes -1
			// as its integer argument.
			lin.Add ( new TutorialSet( "intro", new List<TutorialStep>() { new TutorialStep{GamePosition = GamePosition.Title, IsReady = Check0_0, action = TryTutorial0_0}, new TutorialStep{GamePosition = GamePosition.Landing, IsReady = Check0_1, action = TryTutorial0_1}}, -1));
			// The fourth argument is a callback that credits 100 Standard currency, and
			// ScreenPos.BottomCenter is the fifth. Sets built with fewer arguments leave these
			// out.
			lin.Add ( new TutorialSet( "level1", new List<TutorialStep>() { new TutorialStep{GamePosition = GamePosition.GameStart, IsReady = Check1_0, action = TryTutorial1_0}, new TutorialStep{GamePosition = GamePosition.InGame, IsReady = Check1_1, action = TryTutorial1_1}, new TutorialStep{GamePosition = GamePosition.InGame, IsReady = Check1_2, action = TryTutorial1_2}}, -1, () =>
			                                                                                  {
				Bank.CreditCurrency(Currency.Standard, 100);
			}, ScreenPos.BottomCenter));
			lin.Add( new TutorialSet( "level 2", new List<TutorialStep>() { new TutorialStep{GamePosition = GamePosition.GameStart, IsReady = Check2_0, action = TryTutorial2_0}, new TutorialStep{GamePosition = GamePosition.InGame, IsReady = Check2_1, action = TryTutorial2_1}, new TutorialStep{GamePosition = GamePosition.InGame, IsReady = Check2_2, action = TryTutorial2_2}, new TutorialStep {GamePosition = GamePosition.InGame, IsReady = Check2_3, action = TryTutorial2_3}}, 1, null, ScreenPos.BottomCenter ));
			lin.Add( new TutorialSet( "level3", new List<TutorialStep>() { new TutorialStep{GamePosition = GamePosition.GameStart, IsReady = Check3_0, action = TryTutorial3_0}, new TutorialStep{GamePosition = GamePosition.InGame, IsReady = Check3_1, action = TryTutorial3_1}, new TutorialStep{GamePosition = GamePosition.InGame, IsReady = Check3_2, action = TryTutorial3_2}}, 2, null, ScreenPos.BottomCenter));
			// The restaurant set starts from Landing only when exactly 3 levels are completed. Its
			// later steps are all at Restaurant and always ready, and each is reached through the
			// CheckForStep(Restaurant) call in the previous tip's removal callback.
			lin.Add( new TutorialSet( "restaurant", new List<TutorialStep>(){new TutorialStep{GamePosition = GamePosition.Landing, IsReady = () => { return ProgressionMediator.GetCompletedLevels( ) == 3;}, action = () => 
					      {
						      ShowTip(12, CloseTrigger.StateChange);
						      // The cast uses as, so the jiggle is skipped when the current state
						      // is not a LandingState.
						      LandingState landing = StateMachine.State as LandingState;
						      if(landing != null)
						      {
							      landing.GetControl<LandingControl>().JiggleRestaurant(true);
						      }
					      }}, 
			                                                             new TutorialStep{GamePosition = GamePosition.Restaurant, IsReady = () => { return true;}, action = () => 
				                                                             {
												ShowTip(13, CloseTrigger.NextTap, 
													() =>
													{
														CheckForStep(GamePosition.Restaurant);
														RestaurantState currentRestaurant = StateMachine.State as RestaurantState;
														if(currentRestaurant != null)
														{
															// Capacity pulsing starts when tip 13 opens and
															// stops here. The current state is fetched again at
															// removal time rather than taken from the earlier
															// lookup.
															currentRestaurant.GetControl<RestaurantControl>().GetStatBar().PulseCapacity(false);
														}
													});
												RestaurantState restaurant = StateMachine.State as RestaurantState;
												if(restaurant != null)
												{
													restaurant.GetControl<RestaurantControl>().GetStatBar().PulseCapacity(true);
												}
											}},
															 new TutorialStep{GamePosition = GamePosition.Restaurant, IsReady = () => { return true;}, action = () => 
				                                                             {
												ShowTip(14, CloseTrigger.HandleSelf, 
													() =>
													{
														CheckForStep(GamePosition.Restaurant);
													});
											}},
									                         new TutorialStep{GamePosition = GamePosition.Restaurant, IsReady = () => { return true;}, action = () =>
				                                                             {												
												ShowTip(15, CloseTrigger.HandleSelf, 
													() => 
													{													
														// Selects the tutorial-tracked category if it is not
														// already selected, then locks the item buttons.
														// They stay locked until the step with tip 16 sets
														// LockButtons back to false.
														RestaurantCategoryButton trackedButton = RestaurantCategoryButton.GetTutorialTracked();
														if (trackedButton != null && (RestaurantCategoryButton.GetCurrentlySelected() != trackedButton)) 
														{
															trackedButton.SelectCategory(false); 
														}
														RestaurantItemButton.LockButtons = true;
														CheckForStep(GamePosition.Restaurant);
													});													
												 }},
											  new TutorialStep{GamePosition = GamePosition.Restaurant, IsReady = () => { return true;}, action = () =>
				                                                             {
												ShowTip(25, CloseTrigger.NextTap, 
													() =>
													{ 		
														CheckForStep(GamePosition.Restaurant);
													});
												 }},
				                                             new TutorialStep{GamePosition = GamePosition.Restaurant, IsReady = () => { return true;}, action = () =>
					                                                             {
													RestaurantCategoryButton trackedButton = RestaurantCategoryButton.GetTutorialTracked();
													if (trackedButton != null && (RestaurantCategoryButton.GetCurrentlySelected() != trackedButton)) 
														trackedButton.SelectCategory(false); 

													// Coin sorting is overridden while tip 16 is up, and
													// its removal callback restores it before moving to
													// the next step.
													CurrencyBar.Instance.OverrideSorting(CurrencyBar.DisplayType.Coins, true);
													ShowTip(16, CloseTrigger.HandleSelf, 
														() => 
														{
															CurrencyBar.Instance.OverrideSorting(CurrencyBar.DisplayType.Coins, false);
															CheckForStep(GamePosition.Restaurant); 
														});      
														// LockButtons is cleared right after tip 16 is
														// spawned, not in its callback, so the lock set
														// after tip 15 ends as soon as tip 16 opens.
														RestaurantItemButton.LockButtons = false; 
													
												}}, 
				                                             new TutorialStep{GamePosition = GamePosition.Restaurant, IsReady = () => { return true;}, action = () =>
					                                                             {
													ShowTip(17, CloseTrigger.NextTap, 
														() => 
													{ 											
														RestaurantControl.PulseBackButton();
														CheckForStep(GamePosition.Restaurant);
													});
													// This is the only line in the class that sets
													// AllowLandscape to true. It runs as tip 17 opens.
													ScreenRotation.AllowLandscape = true;
												}}
			                                                        }, 3, () =>
			                                                     {
				// The completion callback buys the product with this id through Store, loads the
				// saved restaurant, stores the product as its Tables and saves it back. The cast
				// uses as, so a product that is not a RestaurantProduct is stored as null.
				Product p = ProductList.GetProduct( "hb.r.tbl.fr.t1");
				Store.Purchase(p);
				RestaurantData r = RestaurantStateAssistant.Load();
				r.Tables = p as RestaurantProduct;
				RestaurantStateAssistant.Save(r);
			}));
			lin.Add( new TutorialSet( "level4", new List<TutorialStep>() { new TutorialStep{GamePosition = GamePosition.GameStart, IsReady = Check4_0, action = TryTutorial4_0}, new TutorialStep{GamePosition = GamePosition.WinPopup, IsReady = Check4_2, action = TryTutorial4_2}}, 3, null, ScreenPos.BottomCenter));
			lin.Add( new TutorialSet( "level5", new List<TutorialStep>() { new TutorialStep{GamePosition = GamePosition.GameStart, IsReady = Check5_0, action = TryTutorial5_0}, new TutorialStep{GamePosition = GamePosition.InGame, IsReady = Check5_1, action = TryTutorial5_1}, new TutorialStep{GamePosition = GamePosition.InGame, IsReady = Check5_2, action = TryTutorial5_2}}, 4, null, ScreenPos.BottomCenter));
			// Each booster-unlock set's callback grants 3 of its booster through
			// UpdateVirtualGoods, the same count its BoosterUnlockedPopup shows.
			lin.Add( new TutorialSet( "spatula", new List<TutorialStep>() { new TutorialStep{GamePosition = GamePosition.GameStart, IsReady = Check6_0, action = TryTutorial6_0}, new TutorialStep{GamePosition = GamePosition.InGame, IsReady = Check6_1, action = TryTutorial6_1}, new TutorialStep{GamePosition = GamePosition.PostGame, IsReady = Check6_2, action = TryTutorial6_2}}, 5, () => 
			                                 {GameStateAssistant.UpdateVirtualGoods(BoosterType.Spatula, 3);}));
			lin.Add( new TutorialSet( "firework", new List<TutorialStep>() { new TutorialStep{GamePosition = GamePosition.PostGame, IsReady = Check7_2, action = TryTutorial7_2}}, 7, () => 
			                                 {GameStateAssistant.UpdateVirtualGoods(BoosterType.Firework, 3);}));
			lin.Add( new TutorialSet( "level10", new List<TutorialStep>() { new TutorialStep{ GamePosition = GamePosition.PostGame, IsReady = Check8_2, action = TryTutorial8_2}}, 9, () => 
			                                  {
				Bank.CreditCurrency( Currency.Premium, 50);
				Bank.CreditCurrency( Currency.Standard, 200);
			}));
			// The celeb set has two Landing steps and two Celeb steps. Each step follows the
			// previous one through the delayed or removal-time CheckForStep call in its action.
			lin.Add(new TutorialSet( "celeb", new List<TutorialStep>(){new TutorialStep{GamePosition = GamePosition.Landing, IsReady = Check9_0, action = TryTutorial9_0}, new TutorialStep{GamePosition = GamePosition.Landing, IsReady = Check9_1, action = TryTutorial9_1}, new TutorialStep{GamePosition = GamePosition.Celeb, IsReady = Check9_2, action = TryTutorial9_2}, new TutorialStep{GamePosition = GamePosition.Celeb, IsReady = Check9_3, action = TryTutorial9_3}}, 10, null));
			lin.Add(new TutorialSet( "pot", new List<TutorialStep>() { new TutorialStep{GamePosition = GamePosition.PostGame, IsReady = Check10_2, action = TryTutorial10_2}}, 11, ()=>
			                                 {GameStateAssistant.UpdateVirtualGoods(BoosterType.Pot, 3);}));
			lin.Add( new TutorialSet( "matchbox", new List<TutorialStep>() { new TutorialStep{GamePosition = GamePosition.PostGame, IsReady = Check11_2, action = TryTutorial11_2}}, 13, ()=>
			                                                                                     {GameStateAssistant.UpdateVirtualGoods(BoosterType.Matchbox, 3);}));
			lin.Add( new TutorialSet( "notification", new List<TutorialStep>() { new TutorialStep{GamePosition = GamePosition.Landing, IsReady = Check12_0, action = TryTutorial12_0}}, 14, null));
			lin.Add( new TutorialSet( "swap", new List<TutorialStep>() { new TutorialStep{GamePosition = GamePosition.PostGame, IsReady = Check13_2, action = TryTutorial13_2}}, 17, () =>
			                                 {
				GameStateAssistant.UpdateVirtualGoods(BoosterType.Swap, 3);
			}));
			lin.Add( new TutorialSet( "airdrop", new List<TutorialStep>() { new TutorialStep{GamePosition = GamePosition.PostGame, IsReady = Check14_2, action = TryTutorial14_2}}, 21, ()=>
			                                 {GameStateAssistant.UpdateVirtualGoods(BoosterType.Airdrop, 3);}));
			lin.Add(new TutorialSet( "level30", new List<TutorialStep>() { new TutorialStep {GamePosition = GamePosition.GameStart, IsReady = Check16_0, action = TryTutorial16_0}, new TutorialStep {GamePosition = GamePosition.SpecialDropped, IsReady = Check16_1, action = TryTutorial16_1}, new TutorialStep {GamePosition = GamePosition.SpecialDropped, IsReady = Check16_2, action = TryTutorial16_2}}, 29, null));
			lin.Add(new TutorialSet( "multi", new List<TutorialStep>() { new TutorialStep {GamePosition = GamePosition.PostGame, IsReady = Check17_2, action = TryTutorial17_2}}, 32, ()=>
			                                 {GameStateAssistant.UpdateVirtualGoods(BoosterType.Multi, 3);}));
			lin.Add(new TutorialSet( "blowtorch", new List<TutorialStep>() { new TutorialStep {GamePosition = GamePosition.PostGame, IsReady = Check18_2, action = TryTutorial18_2}}, 35, ()=>
			                                 {GameStateAssistant.UpdateVirtualGoods(BoosterType.Blowtorch, 3);}));
			lin.Add (new TutorialSet( "burnerIntro", new List<TutorialStep> { new TutorialStep{GamePosition = GamePosition.GameStart, IsReady = Check19_2, action = TryTutorial19_2}}, 91, null));
			// This last linear set passes only the name, the step list and the integer argument.
			lin.Add ( new TutorialSet( "bombObjective", new List<TutorialStep>() { new TutorialStep {GamePosition = GamePosition.GameStart, IsReady = Check20_2, action = TryTutorial20_2}}, 134));

			// LinearSets is assigned before the other list is built. Nothing between here and the
			// NonLinearSets assignment reads either list.
			LinearSets = lin;
			List<TutorialSet> nonLin = new List<TutorialSet>();
			// Ready at Celeb only when exactly one celebrity is unlocked and the visiting
			// celebrity's chosen one has id 0. The null checks short-circuit, so a missing visitor
			// or choice gives false instead of throwing.
			nonLin.Add( new TutorialSet( "celebUnlock", new List<TutorialStep>() { new TutorialStep{GamePosition = GamePosition.Celeb, IsReady = () => 
					{
						int totalCelebsUnlocked = CelebrityHandler.CelebsUnlocked.Count;
						bool firstUnlockedCeleb = (CelebrityHandler.VisitingCelebrity != null) && (CelebrityHandler.VisitingCelebrity.chosenCelebrity != null) && (CelebrityHandler.VisitingCelebrity.chosenCelebrity.id == 0);
						return totalCelebsUnlocked == 1 && firstUnlockedCeleb;
					},
					action = () =>
					{
						// After tip 36 closes, this waits 0.4 seconds and then checks Celeb again,
						// which starts the always-ready second step.
						ShowTip(36, CloseTrigger.NextTap, () => {Coroutiner.WaitTimeThenAction(()=>{CheckForStep(GamePosition.Celeb);},0.4f);}, true);
					}},
			new TutorialStep{GamePosition = GamePosition.Celeb, IsReady = () => {return true;}, action = () =>
				{
				ShowTip(37, CloseTrigger.NextTap, () => 
					{
						// When tip 37 is removed, this starts the jiggle keyed "celebWallBack" and
						// pulses the restaurant back button.
						GlobalJiggleTrigger.StartJiggle("celebWallBack");
						RestaurantControl.PulseBackButton();
					}
				, true);
				}}}, -1));
			
			// The first step needs the "celeb" checkpoint, the same string as the name of the
			// linear celeb set. The second step needs only a visiting celebrity. Both tips use
			// HandleSelf and spawn concurrently.
			nonLin.Add( new TutorialSet( "celebCamera", new List<TutorialStep>() { new TutorialStep{GamePosition = GamePosition.RestaurantFromCelebWall, IsReady = () => { return TutorialMediator.CheckPointsCleared.Contains("celeb");}, action = () =>
					{
						ScreenRotation.AllowLandscape = false;
						ShowTip(39, CloseTrigger.HandleSelf, null, true);
					}},
					 new TutorialStep{GamePosition = GamePosition.RestaurantFromCelebPopup, IsReady = () => { return CelebrityHandler.VisitingCelebrity != null;}, action = () =>
					 	{
							
							ShowTip(38, CloseTrigger.HandleSelf, null, true);
						}}
			}, -1));//celeb screen

			// Ready at Restaurant once the "restaurant" checkpoint is cleared and the screen is
			// wider than it is tall. For example, 1920 by 1080 passes and 1080 by 1920 does not.
			nonLin.Add(new TutorialSet( "horizontalCamera", new List<TutorialStep>() { new TutorialStep{GamePosition = GamePosition.Restaurant, IsReady = () =>{return TutorialMediator.CheckPointsCleared.Contains("restaurant") && Screen.width > Screen.height;}, action = () =>
					{
						ShowTip(18, CloseTrigger.NextTap);
					}}
			}, -1));

			//Booster Tips... these shouldn't repeat each time
			nonLin.Add( new TutorialSet( "spatulaTutTip", new List<TutorialStep>(){ new TutorialStep{GamePosition = GamePosition.GameStart, IsReady = () =>
					{
						return TutorialMediator.CheckPointsCleared.Contains("spatula");
					},
					action = () =>
					{
						// The booster tips form a chain. Each returns once the next booster's
						// checkpoint is cleared (swap, then airdrop, then blowtorch), so along the
						// linear order only the newest unlocked booster's tip is shown.
						if(TutorialMediator.CheckPointsCleared.Contains("swap")) return;
                                                GameControl.ShowBoosterTutTip("boosterSpatulaDesc");
					}}
			}, -1));
			nonLin.Add( new TutorialSet( "swapTutTip", new List<TutorialStep>(){ new TutorialStep{GamePosition = GamePosition.GameStart, IsReady = () => 
					{
						return TutorialMediator.CheckPointsCleared.Contains("swap");
					},
					action = () =>
					{
						if(TutorialMediator.CheckPointsCleared.Contains("airdrop")) return;
						GameControl.ShowBoosterTutTip("boosterSwapDesc");
					}}
			}, -1));
			nonLin.Add( new TutorialSet( "airdropTutTip", new List<TutorialStep>(){ new TutorialStep{GamePosition = GamePosition.GameStart, IsReady = () => 
					{
						return TutorialMediator.CheckPointsCleared.Contains("airdrop");
					},
					action = () =>
					{
						if(TutorialMediator.CheckPointsCleared.Contains("blowtorch")) return;
						GameControl.ShowBoosterTutTip("boosterAirdropDesc");
					}}
			}, -1));
			nonLin.Add( new TutorialSet( "blowtorchTutTip", new List<TutorialStep>(){ new TutorialStep{GamePosition = GamePosition.GameStart, IsReady = () => 
					{
						return TutorialMediator.CheckPointsCleared.Contains("blowtorch");
					},
					action = () =>
					{
						// The blowtorch tip ends the chain on level count instead: with 40
						// completed it still shows, with 41 it returns.
						if(ProgressionMediator.GetCompletedLevels() > 40) return;
						GameControl.ShowBoosterTutTip("boosterBlowtorchDesc");
					}}
			}, -1));  

			NonLinearSets = nonLin;
		}                                                                                                                     

		/// <summary>
		/// Overload without lock flags. Its concurrent argument defaults to false and is passed
		/// straight to PopupMachine.Spawn.
		/// </summary>
		static void ShowTip(int index, CloseTrigger trigger, System.Action onRemove = null, bool concurrent = false)
		{
			PopupMachine.Spawn(new TipPopup(index, trigger, onRemove), concurrent);
		}

		/// <summary>
		/// Lock-flag overload. Calls select it by giving two booleans right after the trigger, as
		/// in ShowTip(3, CloseTrigger.NextTap, true, false).
		/// </summary>
		static void ShowTip(int index, CloseTrigger trigger, bool lockGameOnEntry, bool lockGameOnExit, System.Action onRemove = null, bool concurrent = false)
		{
			PopupMachine.Spawn(new TipPopup(index, trigger, lockGameOnEntry, lockGameOnExit, onRemove), concurrent);
		}

		static void DebugCompleteLevel(int level)
		{
			ProgressionMediator.CompleteLevel(level, 999999, 3);
			Bank.CreditCurrency(Currency.Standard, 100);
		}

		static void CheckForStep(GamePosition gamePosition)
		{
			// Forwards to TutorialMediator, so callbacks in this class can trigger a new step
			// evaluation for a position.
			TutorialMediator.CheckForStep(gamePosition);
		}

		static bool InLevel(int level)
		{
			// Plain equality against MatchMediator.CurrentLevelIndex, so InLevel(29) holds only
			// while that index is exactly 29.
			return level == MatchMediator.CurrentLevelIndex;
		}

		static int CompletedLevels()
		{
			return ProgressionMediator.GetCompletedLevels();
		}
	}
}
