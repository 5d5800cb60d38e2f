/*
 * Holds the bar's catalogue: drink names, ingredient names, their numeric stat tables and each
 * drink's recipe, all built by Init and then read through name lookups. The lookups work by
 * position: a name's index in Drinks selects the same row of DrinksPrcXpTtpSkp and the same entry
 * of DrinksList, and an ingredient's index in Ingredients selects its row of IngredientsPrcRflSkp.
 * Drinks, Ingredients and both tables are static and shared by all instances, while the recipes
 * and DrinksList belong to the instance, so Init must run on the same instance whose
 * GetIngredients is called. Until Init runs, every lookup throws because the arrays it reads are
 * still null.
 */
using UnityEngine;
using System.Collections.Generic;

public class ServeItems {
	/// <summary>
	/// The order of these names is the key shared by the DrinksPrcXpTtpSkp rows and DrinksList, so
	/// reordering this array alone would pair drinks with the wrong stats and recipes.
	/// </summary>
	public static string[] Drinks;
	public static string[] Ingredients;
	/// <summary>
	/// One row per entry of Ingredients, in the same order, with three columns that
	/// GetIngredientStat returns in column order.
	/// </summary>
	public static int[,] IngredientsPrcRflSkp;
	/// <summary>
	/// One row of six values per entry of Drinks, in the same order; GetDrinksStat returns them in
	/// column order.
	/// </summary>
	public static int[,] DrinksPrcXpTtpSkp;

	/// <summary>
	/// Each recipe lists names spelled exactly as in Ingredients, so every entry can be passed to
	/// GetIngredientStat.
	/// </summary>
	string[] Cosmopolitan;
	string[] Gin_And_Tonic;
	string[] Mojito;
	string[] Margarita;
	string[] Bloody_Mary;
	string[] Martini;
	string[] Pina_Colada;
	string[] Long_Island_Iced_Tea;
	string[] Sex_On_The_Beach;
	string[] Blue_Lagoon;
	string[] French_Martini;
	string[] Rum_Mai_Tai;
	string[] Cuba_Libre;
	string[] Fireman;
	string[] Aviation;
	string[] Spiced_Mojito;
	string[] Pink_Gin;
	string[] Rum_Caipirinha;
	string[] Raspberry_Collins;
	string[] Vodka_Martini;
	string[] Moscow_Mule;
	string[] Vodka_Black_Russian;
	string[] White_Russian;
	string[] Simple_Grog;
	string[] Whisky_Sour;
	string[] Rob_Roy;
	string[] French_75;
	string[] Gin_Gimlet;
	string[] Tom_Collins;
	string[] Sloe_Gin_Fizz;
	string[] Dark_n_Stormy;

	/// <summary>
	/// Holds the recipes in Drinks order, so DrinksList[i] is the recipe of Drinks[i];
	/// GetIngredients relies on this pairing.
	/// </summary>
	List<string[]> DrinksList;


	/// <summary>
	/// Rebuilds every array on each call, replacing the static tables for all instances and the
	/// recipes for this one.
	/// </summary>
	public void Init () {
		// Passes a quantity of 1 for each ingredient; SetIngredientsQuantity reads none of the
		// arrays built below.
		SetIngredientsQuantity ();

		// These 31 names must match, in count and order, the 31 rows of DrinksPrcXpTtpSkp and the
		// 31 DrinksList.Add calls below.
		Drinks = new string[]{
			"Aviation",
			"Blue_Lagoon",
			"Cuba_Libre",
			"Dark_n_Stormy",
			"French_Martini",
			"Margarita",
			"Martini",
			"Moscow_Mule",
			"Pina_Colada",
			"Pink_Gin",
			"Rob_Roy",
			"Simple_Grog",
			"Vodka_Black_Russian",
			"Vodka_Martini",
			"Bloody_Mary",
			"Cosmopolitan",
			"Fireman",
			"French_75",
			"Gin_And_Tonic",
			"Gin_Gimlet",
			"Long_Island_Iced_Tea",
			"Mojito",
			"Raspberry_Collins",
			"Rum_Caipirinha",
			"Rum_Mai_Tai",
			"Sex_On_The_Beach",
			"Sloe_Gin_Fizz",
			"Spiced_Mojito",
			"Tom_Collins",
			"White_Russian",
			"Whisky_Sour"
		};

		// These 43 names pair by position with the 43 rows of IngredientsPrcRflSkp, so inserting a
		// name means inserting a row at the same index.
		Ingredients = new string[]{
			"Angostura_Bitters",
			"Bailey's_Irish_Cream_Liqueur",
			"Blue_Curacao_Liqueur",
			"Champagne",
			"CherryCherry",
			"Chocolate_Shavings",
			"Coconut_Cream",
			"Cola",
			"Cranberry_Juice",
			"Cream",
			"Dry_Gin",
			"Dry_Vermouth",
			"Egg_White",
			"Gin",
			"Ginger_Beer",
			"Lemon_Peel",
			"Lime",
			"Lime_Juice",
			"Maraschino_Liqueur",
			"Mint",
			"Olive",
			"Orange_Liqueur",
			"Peach_Schnapps",
			"Pineapple_Chunks",
			"Pineapple_Juice",
			"Raspberry",
			"Raspberry_Liqueur",
			"Rum",
			"Runny_Honey",
			"Scotch_Whisky",
			"Single_Malt_Whisky",
			"Soda_Water",
			"Sparkling_Water",
			"Sugar",
			"Sugar_Syrup",
			"Sweet_Vermouth",
			"Tabasco_Sauce",
			"Tequila",
			"Tomato_Juice",
			"Tonic_Water",
			"Vodka",
			"White_Rum",
			"Win"
		};

		// Row i belongs to Ingredients[i]. For example, row 0, {5,180,8}, belongs to
		// Angostura_Bitters, so GetIngredientStat("Angostura_Bitters") returns [5, 180, 8].
		IngredientsPrcRflSkp = new int[,]{
			{5,180,8},{300,1800,300},{8,180,30},{250,2100,350},{8,420,70},{5,900,150},{8,300,50},{5,480,80},
			{25,600,100},{80,1200,200},{5,480,80},{130,900,150},{5,480,80},{5,300,50},{5,480,80},{350,1800,300},
			{12,1200,200},{30,1500,250},{8,600,100},{8,480,80},{5,180,30},{120,1080,180},{240,1500,250},{180,900,150},
			{180,1680,280},{10,480,80},{10,600,100},{20,600,100},{10,480,80},{8,300,50},{8,900,150},{8,1080,180},
			{12,1200,200},{150,1080,180},{10,720,120},{10,600,100},{8,720,120},{5,300,50},{170,1200,200},{280,1080,180},
			{5,480,80},{500,1800,300},{180,1080,180}
		};

		// Row i belongs to Drinks[i]. For example, row 0 is Aviation, so GetDrinksStat("Aviation")
		// returns [30, 10, 15, 20, 30, 5], and row 30, {60,40,60,80,3600,600}, is Whisky_Sour.
		DrinksPrcXpTtpSkp = new int[,]{
			{30,10,15,20,30,5},{30,10,15,20,45,12},
			{32,12,18,24,120,20},{34,14,21,28,300,50},
			{35,15,25,30,300,50},{35,15,25,30,480,80},
			{38,18,27,36,480,80},{40,20,30,40,600,100},
			{40,20,30,40,600,100},{42,22,33,44,600,100},
			{42,22,33,44,900,150},{45,25,35,50,900,150},
			{45,25,38,50,1020,170},{45,25,38,50,1080,180},
			{48,28,42,56,1200,200},{48,28,42,56,1200,200},
			{50,30,45,60,1320,220},{50,30,45,60,1500,250},
			{50,30,45,60,1500,250},{54,34,51,68,1500,250},
			{54,34,51,68,1620,270},{55,35,55,70,1680,280},
			{55,35,55,70,1800,300},{58,38,57,76,1800,300},
			{58,38,57,76,1800,300},{58,38,57,76,2100,350},
			{60,40,60,80,2280,380},{60,40,60,80,2700,450},
			{60,40,60,80,3000,500},{60,40,60,80,3600,600},
			{60,40,60,80,3600,600}
		};

		// The recipes are assigned here in alphabetical order, not in Drinks order. Only the
		// DrinksList.Add sequence below decides which index each recipe gets.
		Aviation = new string[]{
			"Gin",
			"Maraschino_Liqueur",
			"Lime_Juice"
		};

		Bloody_Mary = new string[]{
			"Vodka",
			"Tomato_Juice",
			"Lemon_Peel",
			"Tabasco_Sauce"
		};

		Blue_Lagoon = new string[]{
			"Vodka",
			"Blue_Curacao_Liqueur",
			"Lemon_Peel"
		};

		Cosmopolitan = new string[]{
			"Vodka",
			"Orange_Liqueur",
			"Cranberry_Juice",
			"Lime_Juice"
		};

		Cuba_Libre = new string[]{
			"Rum",
			"Cola",
			"Lime"
		};

		Dark_n_Stormy = new string[]{
			"Rum",
			"Ginger_Beer",
			"Lime"
		};

		Fireman = new string[]{
			"Rum",
			"Lime_Juice",
			"Egg_White",
			"Lime"
		};

		French_75 = new string[]{
			"Gin",
			"Lime_Juice",
			"Sugar_Syrup",
			"Champagne"
		};

		French_Martini = new string[]{
			"Vodka",
			"Raspberry_Liqueur",
			"Lemon_Peel"
		};

		Gin_And_Tonic = new string[]{
			"Gin",
			"Tonic_Water",
			"Lime_Juice",
			"Lime"
		};

		Gin_Gimlet = new string[]{
			"Gin",
			"Lime_Juice",
			"Sugar",
			"Lemon_Peel"
		};

		Long_Island_Iced_Tea = new string[]{
			"Rum",
			"Tequila",
			"Vodka",
			"Orange_Liqueur"
		};

		Margarita = new string[]{
			"Tequila",
			"Lime_Juice",
			"Orange_Liqueur"
		};

		Martini = new string[]{
			"Gin",
			"Dry_Vermouth",
			"Olive"
		};

		Mojito = new string[]{
			"White_Rum",
			"Soda_Water",
			"Lime",
			"Mint"
		};

		Moscow_Mule = new string[]{
			"Vodka",
			"Ginger_Beer",
			"Lime_Juice"
		};

		Pina_Colada = new string[]{
			"Rum",
			"Coconut_Cream",
			"Pineapple_Chunks"
		};

		Pink_Gin = new string[]{
			"Dry_Gin",
			"Angostura_Bitters",
			"Lemon_Peel"
		};

		Raspberry_Collins = new string[]{
			"Vodka",
			"Raspberry",
			"Lime_Juice",
			"Soda_Water"
		};

		Rob_Roy = new string[]{
			"Single_Malt_Whisky",
			"Sweet_Vermouth",
			"CherryCherry"
		};

		Rum_Caipirinha = new string[]{
			"Rum",
			"Soda_Water",
			"Sugar_Syrup",
			"Mint"
		};

		Rum_Mai_Tai = new string[]{
			"Rum",
			"Orange_Liqueur",
			"Lime_Juice",
			"Pineapple_Juice"
		};

		Sex_On_The_Beach = new string[]{
			"Peach_Schnapps",
			"Vodka",
			"Orange_Liqueur",
			"Cranberry_Juice"
		};

		Simple_Grog = new string[]{
			"Rum",
			"Runny_Honey",
			"Lime_Juice"
		};

		Sloe_Gin_Fizz = new string[]{
			"Gin",
			"Sparkling_Water",
			"Lime_Juice",
			"Sugar_Syrup"
		};

		Spiced_Mojito = new string[]{
			"Rum",
			"Soda_Water",
			"Sugar_Syrup",
			"Mint"
		};

		Tom_Collins = new string[]{
			"Gin",
			"Lime_Juice",
			"Sugar_Syrup",
			"Lemon_Peel"
		};

		// This is the only two-name recipe; the others have three or four, so callers must go by
		// the returned array's Length.
		Vodka_Black_Russian = new string[]{
			"Vodka",
			"Bailey's_Irish_Cream_Liqueur"
		};

		Vodka_Martini = new string[]{
			"Vodka",
			"Dry_Vermouth",
			"Lemon_Peel"
		};

		White_Russian = new string[]{
			"Vodka",
			"Bailey's_Irish_Cream_Liqueur",
			"Cream",
			"Chocolate_Shavings"
		};

		Whisky_Sour = new string[]{
			"Scotch_Whisky",
			"Lime_Juice",
			"Egg_White",
			"Sugar_Syrup"
		};


		// A new list is created on every Init, so recipes from an earlier call are dropped instead
		// of being appended after.
		DrinksList = new List<string[]> ();
		DrinksList.Add (Aviation);
		DrinksList.Add (Blue_Lagoon);
		DrinksList.Add (Cuba_Libre);
		DrinksList.Add (Dark_n_Stormy);
		DrinksList.Add (French_Martini);
		DrinksList.Add (Margarita);
		DrinksList.Add (Martini);
		DrinksList.Add (Moscow_Mule);
		DrinksList.Add (Pina_Colada);
		DrinksList.Add (Pink_Gin);
		DrinksList.Add (Rob_Roy);
		DrinksList.Add (Simple_Grog);
		DrinksList.Add (Vodka_Black_Russian);
		DrinksList.Add (Vodka_Martini);
		DrinksList.Add (Bloody_Mary);
		DrinksList.Add (Cosmopolitan);
		DrinksList.Add (Fireman);
		DrinksList.Add (French_75);
		DrinksList.Add (Gin_And_Tonic);
		DrinksList.Add (Gin_Gimlet);
		DrinksList.Add (Long_Island_Iced_Tea);
		DrinksList.Add (Mojito);
		DrinksList.Add (Raspberry_Collins);
		DrinksList.Add (Rum_Caipirinha);
		DrinksList.Add (Rum_Mai_Tai);
		DrinksList.Add (Sex_On_The_Beach);
		DrinksList.Add (Sloe_Gin_Fizz);
		DrinksList.Add (Spiced_Mojito);
		DrinksList.Add (Tom_Collins);
		DrinksList.Add (White_Russian);
		DrinksList.Add (Whisky_Sour);
	}

	/// <summary>
	/// Returns the stored recipe array itself, not a copy, so a caller that writes into it changes
	/// the recipe for later calls.
	/// </summary>
	public string[] GetIngredients(string ItemName){

		// The comparison is exact and case-sensitive. Each name appears once in Drinks, so at most
		// one index can match.
		for (int i = 0; i < Drinks.Length; i++) {
			if (Drinks [i] == ItemName) {
				return DrinksList [i];
			}
		}

		// An unknown or null name reaches this point and returns null, unlike the two stat
		// lookups, which return an empty list.
		return null;
	}

	//Get Ingredients with Status.
	//index 0 : price
	//index 1 : reflesh time
	//index 2 : skip cost
	public List<int> GetIngredientStat(string ingredientName){
		// A new list is built on each call, so callers may keep it. Its Count is 3 when the name
		// is found and 0 otherwise.
		List<int> stat = new List<int> ();

		for (int i = 0; i < Ingredients.Length; i++) {
			if (ingredientName == Ingredients [i]) {
				stat.Add (IngredientsPrcRflSkp [i, 0]);
				stat.Add (IngredientsPrcRflSkp [i, 1]);
				stat.Add (IngredientsPrcRflSkp [i, 2]);
				return stat;
			}
		}

		return stat;
	}

	/// <summary>
	/// Uses the same linear search as GetIngredientStat, but over Drinks, and copies all six
	/// columns of the matching DrinksPrcXpTtpSkp row. An unknown name gives an empty list.
	/// </summary>
	public List<int> GetDrinksStat(string drinkName){
		List<int> stat = new List<int> ();

		for (int i = 0; i < Drinks.Length; i++) {
			if (drinkName == Drinks [i]) {
				stat.Add (DrinksPrcXpTtpSkp [i, 0]);
				stat.Add (DrinksPrcXpTtpSkp [i, 1]);
				stat.Add (DrinksPrcXpTtpSkp[i,2]);
				stat.Add (DrinksPrcXpTtpSkp[i,3]);
				stat.Add (DrinksPrcXpTtpSkp[i,4]);
				stat.Add (DrinksPrcXpTtpSkp[i,5]);
				return stat;
			}
		}
		return stat;
	}

	/// <summary>
	/// Passes each of the 43 names in Ingredients exactly once to
	/// GameConstants.SetIngredientsQuantity with the value 1, in an order that differs from the
	/// Ingredients array.
	/// </summary>
	public void SetIngredientsQuantity(){
		GameConstants.SetIngredientsQuantity ("Angostura_Bitters",1);
		GameConstants.SetIngredientsQuantity ("Bailey's_Irish_Cream_Liqueur",1);
		GameConstants.SetIngredientsQuantity ("Blue_Curacao_Liqueur",1);
		GameConstants.SetIngredientsQuantity ("Champagne",1);
		GameConstants.SetIngredientsQuantity ("CherryCherry",1);
		GameConstants.SetIngredientsQuantity ("Chocolate_Shavings",1);
		GameConstants.SetIngredientsQuantity ("Coconut_Cream",1);
		GameConstants.SetIngredientsQuantity ("Cola",1);
		GameConstants.SetIngredientsQuantity ("Dry_Vermouth",1);
		GameConstants.SetIngredientsQuantity ("Cranberry_Juice",1);
		GameConstants.SetIngredientsQuantity ("Cream",1);
		GameConstants.SetIngredientsQuantity ("Dry_Gin",1);
		GameConstants.SetIngredientsQuantity ("Lemon_Peel",1);
		GameConstants.SetIngredientsQuantity ("Olive",1);
		GameConstants.SetIngredientsQuantity ("Raspberry",1);
		GameConstants.SetIngredientsQuantity ("Single_Malt_Whisky",1);
		GameConstants.SetIngredientsQuantity ("Sweet_Vermouth",1);
		GameConstants.SetIngredientsQuantity ("Vodka",1);
		GameConstants.SetIngredientsQuantity ("Soda_Water",1);
		GameConstants.SetIngredientsQuantity ("Tabasco_Sauce",1);
		GameConstants.SetIngredientsQuantity ("Lime",1);
		GameConstants.SetIngredientsQuantity ("Raspberry_Liqueur",1);
		GameConstants.SetIngredientsQuantity ("White_Rum",1);
		GameConstants.SetIngredientsQuantity ("Orange_Liqueur",1);
		GameConstants.SetIngredientsQuantity ("Tequila",1);
		GameConstants.SetIngredientsQuantity ("Sparkling_Water",1);
		GameConstants.SetIngredientsQuantity ("Egg_White",1);
		GameConstants.SetIngredientsQuantity ("Peach_Schnapps",1);
		GameConstants.SetIngredientsQuantity ("Lime_Juice",1);
		GameConstants.SetIngredientsQuantity ("Sugar",1);
		GameConstants.SetIngredientsQuantity ("Runny_Honey",1);
		GameConstants.SetIngredientsQuantity ("Win",1);
		GameConstants.SetIngredientsQuantity ("Tomato_Juice",1);
		GameConstants.SetIngredientsQuantity ("Maraschino_Liqueur",1);
		GameConstants.SetIngredientsQuantity ("Sugar_Syrup",1);
		GameConstants.SetIngredientsQuantity ("Tonic_Water",1);
		GameConstants.SetIngredientsQuantity ("Pineapple_Juice",1);
		GameConstants.SetIngredientsQuantity ("Pineapple_Chunks",1);
		GameConstants.SetIngredientsQuantity ("Gin",1);
		GameConstants.SetIngredientsQuantity ("Rum",1);
		GameConstants.SetIngredientsQuantity ("Mint",1);
		GameConstants.SetIngredientsQuantity ("Scotch_Whisky",1);
		GameConstants.SetIngredientsQuantity ("Ginger_Beer",1);
	}
}
