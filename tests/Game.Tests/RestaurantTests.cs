/*
 * Builds restaurants from saved or given product sets and checks the result section by section,
 * along with the shop and editing flow around them. Start takes a player past the tutorials and
 * starts the game. Open also loads a RestaurantState, either the player's own or one built from
 * given data. Buy and Furnish prepare what a test needs by purchasing products and writing them
 * into slots of the saved restaurant. Assertions then read the sections that RestaurantBuilder
 * holds, using Held to compare object names without the "(Clone)" suffix.
 */
using System.Collections.Generic;
using System.Linq;
using LANTAVAN.Server;
using Mediators.Tutorial;
using Purchasing;
using UnityEngine;
using UnityEngine.UI;
using UserInterface.States;
using UserInterface.System;
using Xunit;

public class RestaurantTests : TestWorld
{
    const string Ui = "Ui_Restaurant";

    /// <summary>A player past the tutorials: the start and the title screen.</summary>
    static void Start()
    {
        PastTutorials();
        StartGame(60);
    }

    static void Open(RestaurantState state = null)
    {
        Start();
        StateMachine.LoadNewState(state ?? new RestaurantState());
        Engine.Step(2);
    }

    static List<RestaurantChunk> Chunks
    {
        get { return RestaurantBuilder.Instance.restaurant; }
    }

    static string Held(GameObject obj)
    {
        // Returns null for an absent object, so tests can assert empty places with Assert.Null.
        return obj == null ? null : obj.name.Replace("(Clone)", "");
    }

    static void Buy(params string[] ids)
    {
        // Both currencies are credited first. The assert inside the loop names the id of any
        // purchase that did not go through.
        Bank.CreditCurrency(Currency.Standard, 10000);
        Bank.CreditCurrency(Currency.Premium, 1000);
        foreach (string id in ids)
        {
            Store.Purchase(ProductList.GetProduct(id));
            Assert.True(ProductList.GetProduct(id).IsPurchased(), id);
        }
    }

    static void Furnish(int slot, string id)
    {
        // Load, change one slot, save. The tests use slot 0 for the theme, 4 for tables and 7 for
        // a feature.
        RestaurantBuilding.RestaurantData data = RestaurantStateAssistant.Load();
        data.activeProducts[slot] = ProductList.GetProduct<RestaurantProduct>(id);
        RestaurantStateAssistant.Save(data);
    }

    [Fact]
    public void DefaultRestaurantBuildsFromTheMapButton()
    {
        Start();
        Assert.True(Engine.Tap("Ui_Title/Play"));
        Engine.Step(2);
        PopupMachine.CloseAll();
        Assert.True(Engine.Tap("Ui_Landing/Navbar/Restaurant"));
        Engine.Step(2);
        Assert.IsType<RestaurantState>(StateMachine.State);

        // The default restaurant has two sections with the same base items, and only the second
        // has a light.
        Assert.Equal(2, Chunks.Count);
        foreach (RestaurantChunk c in Chunks)
        {
            Assert.Equal("hb.r.thm.t0", Held(c.shellObject));
            Assert.Equal("hb.r.flr.t0", Held(c.floorObject));
            Assert.Equal("hb.r.wnd.t0", Held(c.middleWallObject));
            Assert.Equal("hb.r.tbl.t0", Held(c.middleFloorObject));
        }
        Assert.Null(Chunks[0].middleRoofObject);
        Assert.Equal("hb.r.lgt.t0", Held(Chunks[1].middleRoofObject));
        Assert.Equal("hb.r.prp.md.t1.a", Held(Chunks[0].maitraDObject));
        Assert.Equal("hb.r.lectern.t1", Held(Chunks[0].lecternSpawn.GetChild(0).gameObject));
        Assert.Equal(4, PatronPlacement.Instance.SeatCount);

        var light = ProductList.GetProduct<RestaurantLightProduct>("hb.r.lgt.t0");
        var lit = GameObject.Find("RestaurantHolder").GetComponentsInChildren<MeshRenderer>()
            .SelectMany(r => r.sharedMaterials).ToList();
        // Four materials under the holder; each gets the default light product's light and ambient
        // colours.
        Assert.Equal(4, lit.Count);
        Assert.All(lit, m => Assert.Equal(light.lightColor, m.GetColor("_LightCol")));
        Assert.All(lit, m => Assert.Equal(light.ambientColor, m.GetColor("_AmbientCol")));
    }

    [Fact]
    public void TierTwoThemeWithFeatureGivesFiveSections()
    {
        Buy("hb.r.thm.t2", "hb.r.ftr.fountain.t2");
        Furnish(0, "hb.r.thm.t2");
        Furnish(7, "hb.r.ftr.fountain.t2");
        Open();

        // The tier 2 theme with a fountain gives five sections. The fountain takes the last
        // section's middle floor.
        Assert.Equal(5, Chunks.Count);
        Assert.Equal("hb.r.ftr.fountain.t2", Held(Chunks[4].middleFloorObject));
        Assert.Equal("hb.r.tbl.t0", Held(Chunks[3].middleFloorObject));
        Assert.Equal("hb.r.lectern.t2", Held(Chunks[0].lecternSpawn.GetChild(0).gameObject));
        Assert.Contains(Engine.LogLines, l => l.Contains("Restaurant_Fountain"));
        // The camera's maxX grows to 8 with the wider restaurant.
        Assert.Equal(8f, RestaurantBuilder.Instance.cameraControl.maxX);
    }

    [Fact]
    public void TierThreeThemeAddsTwoAlcoves()
    {
        Buy("hb.r.thm.t3");
        Furnish(0, "hb.r.thm.t3");
        Open();

        Assert.Equal(7, Chunks.Count);
        Assert.False(Chunks[4].isAlcove);
        Assert.Equal("hb.r.thm.t3.alcove0", Held(Chunks[5].shellObject));
        Assert.Equal("hb.r.thm.t3.alcove1", Held(Chunks[6].shellObject));
        // The tier 3 theme's last two sections are alcoves with their own shells and no front
        // floor.
        Assert.True(Chunks[6].isAlcove);
        Assert.Null(Chunks[6].frontFloorObject);
        Assert.Equal("hb.r.lectern.t3", Held(Chunks[0].lecternSpawn.GetChild(0).gameObject));
    }

    [Fact]
    public void MissingBundleSendsThePlayerBackToTheMap()
    {
        Start();
        // With a bundle the restaurant needs taken out of the catalogue, loading the restaurant
        // falls back to the map.
        LANTAVAN.AssetLibrary.AssetLibraryAssistant.BundleCatalogue.Remove("hb.r.flr.t0");
        StateMachine.LoadNewState(new RestaurantState());
        Engine.Step(2);

        Assert.IsType<LandingState>(StateMachine.State);
    }

    [Fact]
    public void FriendRestaurantTakesItsOwnThemeTier()
    {
        Buy("hb.r.thm.t3");
        var friend = RestaurantStateAssistant.Load();
        friend.activeProducts[0] = ProductList.GetProduct<RestaurantProduct>("hb.r.thm.t2");
        Open(new RestaurantState(friend));

        // A friend's restaurant follows its own tier 2 theme, not the owned tier 3: 4 sections,
        // against 5 when the fountain was added.
        Assert.Equal(4, Chunks.Count);
        Assert.Equal("hb.r.thm.t2", Held(Chunks[0].shellObject));
    }

    [Fact]
    public void EditingAnItemPreviewsItThenRevertsOrPlacesIt()
    {
        Open();
        Assert.True(Engine.Tap(Ui + "/Categories/Tables"));
        Engine.Step();
        Assert.True(Engine.Tap(Ui + "/Items/hb.r.tbl.fr.t1"));
        // Loading shows for a frame before the item is previewed.
        Assert.True(Engine.Find(Ui + "/Loading") != null);
        Assert.Equal("hb.r.tbl.t0", Held(Chunks[1].middleFloorObject));
        Engine.Step(2);
        Assert.True(Engine.Find(Ui + "/Loading") == null);
        Assert.Equal("French Tables", Engine.Find(Ui + "/Editor/Panel/Name").GetComponent<Text>().text);
        Assert.Equal("hb.r.tbl.fr.t1", Held(Chunks[1].middleFloorObject));

        // Not affordable: nothing is bought and the saved restaurant comes back.
        Assert.True(Engine.Tap(Ui + "/Editor/Panel/Place"));
        Engine.Step();
        Assert.Equal("hb.r.tbl.t0", Held(Chunks[1].middleFloorObject));
        Assert.True(Engine.Find(Ui + "/Editor/Panel") == null);

        // With coins credited, the same placement buys the table, saves it as the tables product
        // and marks it Owned.
        Bank.CreditCurrency(Currency.Standard, 3170);
        Assert.True(Engine.Tap(Ui + "/Items/hb.r.tbl.fr.t1"));
        Engine.Step(2);
        Assert.True(Engine.Tap(Ui + "/Editor/Panel/Place"));
        Engine.Step();
        Assert.Equal("Owned", Engine.Find(Ui + "/Items/hb.r.tbl.fr.t1/Price").GetComponent<Text>().text);
        Assert.Equal("hb.r.tbl.fr.t1", RestaurantStateAssistant.Load().Tables.Id);
        Assert.Equal("hb.r.tbl.fr.t1", Held(Chunks[1].middleFloorObject));

        // Every other product is placed from its tab too, and is there after a restart.
        var placed = new[] { "Themes/hb.r.thm.t1", "Floors/hb.r.flr.t1", "Windows/hb.r.wnd.t1", "Lights/hb.r.lgt.t1",
                             "Foreground/hb.r.fg.t1", "Background/hb.r.bg.t1", "MaitreD/hb.r.prp.md.t1.b" };
        foreach (string item in placed)
        {
            Assert.True(Engine.Tap(Ui + "/Categories/" + item.Split('/')[0]), item);
            Engine.Step();
            Assert.True(Engine.Tap(Ui + "/Items/" + item.Split('/')[1]), item);
            Engine.Step(2);
            Assert.True(Engine.Tap(Ui + "/Editor/Panel/Place"), item);
            Engine.Step();
        }
        // The final balance of 20 fixes what all eight placements cost together.
        Assert.Equal(20, Bank.Amount(Currency.Standard));
        Restart();
        Open();
        RestaurantChunk c = Chunks[1];
        // After a restart every placed product is back: the first six on section 1, the maître d'
        // on section 0.
        Assert.Equal(placed.Select(i => i.Split('/')[1]), new[] { c.shellObject, c.floorObject, c.middleWallObject,
            c.middleRoofObject, c.frontFloorObject, c.backFloorObject, Chunks[0].maitraDObject }.Select(Held));
    }

    [Fact]
    public void LockedItemButtonsDoNothing()
    {
        Open();
        // With item buttons locked, selecting the tutorial category still works, but tapping an
        // item opens no editor.
        RestaurantItemButton.LockButtons = true;
        RestaurantCategoryButton.GetTutorialTracked().SelectCategory(false);
        Engine.Step();
        Assert.Equal("Tables", RestaurantCategoryButton.GetCurrentlySelected().name);
        Engine.Tap(Ui + "/Items/hb.r.tbl.fr.t1");
        Assert.True(Engine.Find(Ui + "/Editor/Panel") == null);
    }

    [Fact]
    public void BadgeCountsAffordableProductsAndCategoryNamesAreLocalized()
    {
        var badge = new GameObject("Badge");
        badge.SetActive(false);
        var count = badge.AddComponent<RestaurantAvailableItemCount>();
        count.countText = badge.AddComponent<Text>();
        badge.SetActive(true);
        // With no affordable products the badge turns itself off, even right after it is
        // activated.
        Assert.False(badge.activeSelf);

        // 150 coins: French tables (100), planters and bookshelves (150); the tables once owned drop out.
        Bank.CreditCurrency(Currency.Standard, 250);
        Store.Purchase(ProductList.GetProduct("hb.r.tbl.fr.t1"));
        badge.SetActive(true);
        // The badge counts only what is affordable and not yet owned.
        Assert.Equal("2", count.countText.text);

        Assert.Equal("Maître d'", ProductList.RestaurantCatergories.Last().GetLocalizedName());
    }

    [Fact]
    public void CurrencyPacksNeedPaymentFromTheBillingService()
    {
        Store.Purchase(ProductList.GetProduct("hb.c.prem.1"));
        // Without payment from the billing service, the pack grants nothing and records no
        // receipt.
        Assert.Equal(0, Bank.Amount(Currency.Premium));
        Assert.Empty(WalletAssistant.FiatReceipts);

        Billing.BillingService.Paid = true;
        Store.Purchase(ProductList.GetProduct("hb.c.prem.1"));
        // Once paid, one purchase grants 100 premium and records one receipt.
        Assert.Equal(100, Bank.Amount(Currency.Premium));
        Assert.Single(WalletAssistant.FiatReceipts);
    }

    [Fact]
    public void TheDefaultRestaurantIsFreeAndSavedRestaurantsKeepTheirProducts()
    {
        RestaurantBuilding.RestaurantData data = RestaurantStateAssistant.Load();
        // The default configuration is the constant's products, and all of them count as
        // purchased.
        Assert.Equal(Constants.INTIAL_RESTAURANT_CONFIGURATION, data.activeProducts.Select(p => p.Id));
        Assert.All(data.activeProducts, p => Assert.True(p.IsPurchased()));

        data.activeProducts[4] = ProductList.GetProduct<RestaurantProduct>("hb.r.tbl.fr.t1");
        data.activeProducts[0] = ProductList.GetProduct<RestaurantProduct>("hb.r.thm.t3");
        RestaurantStateAssistant.Save(data);
        data = RestaurantStateAssistant.Load();
        Assert.Equal("hb.r.tbl.fr.t1", data.Tables.Id);
        Assert.IsType<RestaurantThemeProduct>(data.Theme);
        // Save and load keep the changed products, and worth is recomputed for the new set.
        Assert.Equal(8100, data.worth);
    }
}
