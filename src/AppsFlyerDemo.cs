/*
 * Test MonoBehaviour that drives AnalyticsMediator by hand. The Start2 coroutine initialises the
 * mediator and fires a scripted run of events three seconds apart, bumping a counter at the start
 * of each event group, while OnGUI shows that progress and offers buttons to initialise, validate
 * a sample receipt and print the deep-link message.
 */
using UnityEngine;
using System.Collections;

public class AppsFlyerDemo : MonoBehaviour 
{
	/// <summary>
	/// Number of event groups in Start2; the counter reaches it only once the last wait has
	/// finished.
	/// </summary>
	private int _events = 12;
	private int _eventsFired = 0;

	/// <summary>
	/// Repeats and alternates calls on purpose so the mediator's side effects can be seen in turn,
	/// such as retried levels, the one-shot first-purchase indicator and the social level rising.
	/// </summary>
	private IEnumerator Start2()
	{
        AnalyticsMediator.Init();

		yield return new WaitForSeconds (3);
		_eventsFired ++;
		// The first call in each group bumps the counter; the repeats in the same group do not.
		AnalyticsMediator.FireEvent ("testSimple1");

		yield return new WaitForSeconds (3);
		AnalyticsMediator.FireEvent ("testSimple2");

		yield return new WaitForSeconds (3);
		AnalyticsMediator.FireEvent ("testSimple3");

		yield return new WaitForSeconds (3);
		_eventsFired ++;
        AnalyticsMediator.FireEvent("TestVal", 0f);

		yield return new WaitForSeconds (3);
		AnalyticsMediator.FireEvent("TestVal", 2f);

		yield return new WaitForSeconds (3);
		AnalyticsMediator.FireEvent("TestVal", 123f);

		yield return new WaitForSeconds (3);
		AnalyticsMediator.FireEvent("TestVal", 2f);

		yield return new WaitForSeconds (3);
		_eventsFired ++;
        // Random.Range with integers excludes the upper bound, so scores run from 100 to 9999.
        AnalyticsMediator.FireLevelComplete(0, Random.Range(100, 10000));

		yield return new WaitForSeconds (3);
		AnalyticsMediator.FireLevelComplete(0, Random.Range(100, 10000));

		yield return new WaitForSeconds (3);
        AnalyticsMediator.FireLevelComplete(0, Random.Range(100, 10000));

		yield return new WaitForSeconds (3);
        AnalyticsMediator.FireLevelComplete(1, Random.Range(100, 10000));

		yield return new WaitForSeconds (3);
        AnalyticsMediator.FireLevelComplete(1, Random.Range(100, 10000));

		yield return new WaitForSeconds (3);
        AnalyticsMediator.FireLevelComplete(2, Random.Range(100, 10000));

		yield return new WaitForSeconds (3);
        AnalyticsMediator.FireLevelComplete(2, Random.Range(100, 10000));

		yield return new WaitForSeconds (3);
        AnalyticsMediator.FireLevelComplete(3, Random.Range(100, 10000));

		yield return new WaitForSeconds (3);
        AnalyticsMediator.FireLevelComplete(4, Random.Range(100, 10000));

		yield return new WaitForSeconds (3);
		_eventsFired ++;
		AnalyticsMediator.FireTutorialComplete (true);

		yield return new WaitForSeconds (3);
		_eventsFired ++;
		// The "AUD" code passed here is replaced inside the mediator by the stored currency code.
		AnalyticsMediator.FirePurchaseEvent ("hb.test.product1", "AUD", "reciept", "sig", "12.34", "Store", true);

		yield return new WaitForSeconds (3);
		AnalyticsMediator.FirePurchaseEvent ("hb.test.product1", "AUD", "reciept", "sig", "12.34", "Store", false);

		yield return new WaitForSeconds (3);
		AnalyticsMediator.FirePurchaseEvent ("hb.test.product2", "AUD", "reciept", "sig", "5.99", "Offer", true);

		yield return new WaitForSeconds (3);
		_eventsFired ++;
		AnalyticsMediator.FireSpentCurrency ("Premium", 100, "hb.test.booster.100", "Purchase");

		yield return new WaitForSeconds (3);
		AnalyticsMediator.FireSpentCurrency ("Standard", 20, "hb.test.restItem.100", "Purchase");

		yield return new WaitForSeconds (3);
		AnalyticsMediator.FireSpentCurrency ("Premium", 60, "hb.test.booster.100", "Reward");

		yield return new WaitForSeconds (3);
		_eventsFired ++;
		AnalyticsMediator.FireAchievementUnlocked ("Picking Apples");

		yield return new WaitForSeconds (3);
		_eventsFired ++;
		// Only the first Facebook login raises the social level; the repeat leaves it unchanged.
		AnalyticsMediator.FireSocialLogin ("Facebook", "options");

		yield return new WaitForSeconds (3);
		AnalyticsMediator.FireSocialLogin ("GameService", "options");

		yield return new WaitForSeconds (3);
		AnalyticsMediator.FireSocialLogin ("Facebook", "options");

		yield return new WaitForSeconds (3);
		_eventsFired ++;
		AnalyticsMediator.FireSocialRequest ("RestaurantScreenShot", "Restaurant");

		yield return new WaitForSeconds (3);
		_eventsFired ++;
		AnalyticsMediator.FireSocialInvite ("Life Popup");

		yield return new WaitForSeconds (3);
		_eventsFired ++;
		AnalyticsMediator.FireOpenedFromPush ("LivesFull");
		yield return new WaitForSeconds (3);
		_eventsFired ++;
	}

	void OnGUI()
	{
		// Shows "Complete" once the counter equals the group count, and otherwise progress such as
		// "3/12".
		GUILayout.Label(_eventsFired == _events ? "Complete" : string.Format("{0}/{1}",_eventsFired,_events));
		if(GUILayout.Button("Init Services"))
        {
            AnalyticsMediator.Init();
        }

		if(GUILayout.Button("Validate Receipt"))
        {
            // The callback only logs the integrity result and any error text.
            PurchaseValidater.ValidatePurchase("hb.product", "AUD", "rec", "Sig", "0.99", (PurchaseIntegrity result, string error) => 
            {
                Debug.Log(result + " error: " + error);
            });
        }

        if (GUILayout.Button("heck Deeplink"))
        {
            Debug.Log(DeepLinkMediator.GetDeepLinkMessage());
        }
	}
}
