/*
 * Checks the drink and ingredient tables of ServeItems and the clearing of an order slot, both
 * after loading the Splash scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RulesTests
{
	[Fact]
	public void ServeItemsLooksUpRecipesAndStatsByPosition ()
	{
		Game.Load ("Splash");
		ServeItems items = new ServeItems ();
		items.Init ();
		Assert.Equal (new[] { "Rum", "Cola", "Lime" }, items.GetIngredients ("Cuba_Libre"));
		Assert.Equal (new List<int> { 32, 12, 18, 24, 120, 20 }, items.GetDrinksStat ("Cuba_Libre"));
		Assert.Equal (new List<int> { 5, 480, 80 }, items.GetIngredientStat ("Vodka"));
		Assert.Null (items.GetIngredients ("Water"));
		// An unknown drink gives null ingredients but empty stat lists.
		Assert.Empty (items.GetDrinksStat ("Water"));
		Assert.Empty (items.GetIngredientStat ("Water"));
	}

	[Fact]
	public void ResetOrderEmptiesTheSlotAndLeavesTheTimerIdle ()
	{
		Game.Load ("Splash");
		GameConstants.SetOrder (2, "Mojito");
		GameConstants.SetOrderCookingTimer (2, 0);
		GameConstants.ResetOrder (2);
		Assert.Equal (string.Empty, GameConstants.GetOrder (2));
		// After ResetOrder the timer reads -1 again, though it was set to 0.
		Assert.Equal (-1, GameConstants.GetOrderCookingTimer (2));
	}
}
