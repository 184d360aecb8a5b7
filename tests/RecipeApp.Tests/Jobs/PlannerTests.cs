/*
 * Checks the Planner tab from end to end: choosing the calorie goal, the start day and the diet,
 * creating a four-week plan, opening, adding and deleting planned recipes, sending ingredients to
 * the grocery list, and deleting the plan. Every test starts from OpenPlanner, and most then call
 * CreatePlan before looking at the days. The screen helpers cut the flat item list into day
 * sections by their header items. Plan reads the stored plan from App.MealPlannerDatabase, so each
 * test can compare what the screen shows with what was saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RecipeApp.Models;
using RecipeApp.Views;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace RecipeApp.Tests.Jobs
{
    /// <summary>
    /// The Planner tab of com.healthapps.veganeats on the sample catalogue, as a fresh install uses it
    /// (its first start: Create Plan passes the gate with an interstitial).
    /// </summary>
    public class PlannerTests
    {
        /// <summary>
        /// Categories that a generated plan must never contain; this is checked for every day of
        /// every week.
        /// </summary>
        static readonly string[] Excluded = { "Dessert", "Holiday", "Thanksgiving" };

        static void OpenPlanner()
        {
            TestApp.Install();
            // SwitchTab(4) selects the tab these tests use as the Planner.
            PhoneScreen.SwitchTab(4);
            PhoneScreen.WaitIdle();
        }

        static void CreatePlan()
        {
            PhoneScreen.Tap(PhoneScreen.Find("< Create Plan >"));
            // Creation counts as finished once the Week 1 button appears; the ten-second limit
            // covers building the plan and the interstitial shown on first use.
            Assert.True(PhoneScreen.RunUntil(() => PhoneScreen.Find("< Week 1 >") != null, TimeSpan.FromSeconds(10)));
            PhoneScreen.WaitIdle();
        }

        static void Choose(int changeButton, string choice)
        {
            // changeButton indexes the Change buttons in screen order; these tests use 0 for the
            // calorie goal and 1 for the start day, and then pick the choice from the dialog that
            // opens.
            PhoneScreen.Tap(PhoneScreen.Items.Where(i => i.Text == "< Change... >").ElementAt(changeButton));
            PhoneScreen.CurrentDialog.Choose(choice);
        }

        /// <summary>
        /// Each check item's text is [x] or [ ], so the result reads like "[x][ ][ ]" when only the
        /// first box is checked.
        /// </summary>
        static string Checks() => string.Concat(PhoneScreen.Items.Where(i => i.Kind == "check").Select(i => i.Text));

        static List<ScreenItem> Headers() => PhoneScreen.Items.Where(i => i.Kind == "header").ToList();

        /// <summary>The recipe rows shown under a day's header.</summary>
        static List<ScreenItem> Rows(string day) => PhoneScreen.Items.SkipWhile(i => !(i.Kind == "header" && i.Text.StartsWith(day)))
            .Skip(1).TakeWhile(i => i.Kind != "header" && i.Kind != "tab").Where(i => i.Kind == "row").ToList();

        /// <summary>The icon in a day's header: "addtolisticon" (groceries) or "addallicon" (add a recipe).</summary>
        static ScreenItem HeaderIcon(string day, string icon) => PhoneScreen.Items.SkipWhile(i => !(i.Kind == "header" && i.Text.StartsWith(day)))
            .First(i => i.Text == icon + ".png");

        /// <summary>
        /// Blocks on the async query through Result; the rows carry WeekNumber counted from 0,
        /// DayOfWeek, Name, and the nutrients as strings.
        /// </summary>
        static List<RecipeModel> Plan() => App.MealPlannerDatabase.GetRecipesAsync().Result;

        [Fact]
        public void Change_sets_calories_and_start_day_and_one_diet_box_stays_checked()
        {
            OpenPlanner();
            // A new planner starts with only the first diet box checked.
            Assert.Equal("[x][ ][ ]", Checks());

            // The first Change opens the calorie dialog, whose title is checked before a value is
            // chosen.
            PhoneScreen.Tap(PhoneScreen.Items.First(i => i.Text == "< Change... >"));
            Assert.Equal("Set your daily calorie goal.", PhoneScreen.CurrentDialog.Title);
            PhoneScreen.CurrentDialog.Choose("1500");
            Choose(1, "Thursday");
            Assert.NotNull(PhoneScreen.Find("Daily Calorie Goal: 1500"));
            Assert.NotNull(PhoneScreen.Find("Week starts on Thursday"));

            // Tapping the second box moves the single check onto it.
            PhoneScreen.Tap(PhoneScreen.Items.Where(i => i.Kind == "check").ElementAt(1));
            Assert.Equal("[ ][x][ ]", Checks());
            // Tapping the checked box again leaves it checked, so exactly one box is always
            // checked.
            PhoneScreen.Tap(PhoneScreen.Items.Where(i => i.Kind == "check").ElementAt(1));
            Assert.Equal("[ ][x][ ]", Checks());
        }

        [Fact]
        public void Create_plan_shows_four_weeks_from_the_start_day_within_the_goal_with_day_totals()
        {
            OpenPlanner();
            // The goal and the start day are set before creation, because the plan is built from
            // them.
            Choose(0, "1500");
            Choose(1, "Thursday");
            CreatePlan();

            // The headers must start from Thursday and wrap through the rest of the week.
            var days = new[] { "Thursday", "Friday", "Saturday", "Sunday", "Monday", "Tuesday", "Wednesday" };
            var plan = Plan();
            for (int week = 0; week < 4; week++)
            {
                // Button "Week n" shows stored WeekNumber n - 1, so the loop's week 0 matches the
                // Week 1 button.
                PhoneScreen.Tap(PhoneScreen.Find("< Week " + (week + 1) + " >"));
                Assert.Equal(days, Headers().Select(h => h.Text.Split(' ')[0]));
                foreach (var day in days)
                {
                    var recipes = plan.FindAll(r => r.WeekNumber == week && r.DayOfWeek == day);
                    // Calories and Protein are stored as text, Protein with a trailing g, so both
                    // are parsed before they are summed.
                    int calories = recipes.Sum(r => int.Parse(r.Calories));
                    // A day may go over the goal by less than 100: with a goal of 1500, a total of
                    // 1599 passes and 1600 fails.
                    Assert.True(calories < 1500 + 100);
                    // Every day must hold exactly two Breakfast entries.
                    Assert.Equal(2, recipes.Count(r => r.Category == "Breakfast"));
                    Assert.DoesNotContain(recipes, r => Excluded.Contains(r.Category));
                    // Names are compared after sorting, so the order of rows within a day is not
                    // checked.
                    Assert.Equal(recipes.Select(r => r.Name).OrderBy(n => n), Rows(day).Select(r => r.Text).OrderBy(n => n));
                    // The header begins with the day, two spaces, and then the summed calories and
                    // protein, for example "Thursday  Calories 1450, Protein 60g,"; anything after
                    // the protein is not checked.
                    Assert.StartsWith(day + "  Calories " + calories + ", Protein " + recipes.Sum(r => int.Parse(r.Protein.TrimEnd('g'))) + "g,",
                        Headers().First(h => h.Text.StartsWith(day)).Text);
                }
            }

            // After Restart the plan must load from storage in the same Thursday-first order.
            TestApp.Restart();
            PhoneScreen.SwitchTab(4);
            PhoneScreen.WaitIdle();
            Assert.Equal(days, Headers().Select(h => h.Text.Split(' ')[0]));
        }

        // A cached recipe whose macros fit Weight Loss (protein 30%, carbs 40%) but not Typical (carbs 45-60%).
        [Theory]
        [InlineData(0, false)]
        [InlineData(1, true)]
        public void Plan_takes_only_recipes_within_the_checked_diets_ranges(int dietBox, bool inPlan)
        {
            OpenPlanner();
            // The recipe is saved to the cache after install and before creation, so the plan can
            // draw on it; at 4 calories per gram, 22g of protein is 88 of 300 calories, about 29%,
            // and 30g of carbs is 120, or 40%.
            App.CacheDatabase.SaveRecipesAsync(new List<RecipeModel>
            {
                new RecipeModel
                {
                    ObjectId = "test000001", Name = "Tempeh Chili", Image = "vegan_soup.jpg", Category = "Soup", Serving = "4",
                    Calories = "300", Protein = "22g", Carbohydrates = "30g", Fat = "10g", Ingredients = "[{\"Ingredient\":\"1 cup tempeh\"}]"
                }
            }).Wait();
            // Box 0 is already checked on a new planner, so only the other boxes need a tap, which
            // moves the single check onto them.
            if (dietBox != 0)
                PhoneScreen.Tap(PhoneScreen.Items.Where(i => i.Kind == "check").ElementAt(dietBox));
            CreatePlan();

            // When the recipe fits, it is expected once on each of the 28 days (4 weeks times 7);
            // when it does not, it never appears.
            Assert.Equal(inPlan ? 28 : 0, Plan().Count(r => r.Name == "Tempeh Chili"));
            // Rows reads the week shown right after creation, so this is Week 1's Monday.
            Assert.Equal(inPlan, Rows("Monday").Any(r => r.Text == "Tempeh Chili"));
        }

        [Fact]
        public void A_planned_recipe_opens_its_details_and_delete_removes_it_from_the_day()
        {
            OpenPlanner();
            CreatePlan();
            // Uses the first row under Monday and keeps its name, so the recipe can be followed
            // after the deletion.
            var row = Rows("Monday")[0];
            string name = row.Text;

            PhoneScreen.Tap(row);
            PhoneScreen.WaitIdle();
            Assert.IsType<MealDetailPage>(PhoneScreen.CurrentPage);
            Assert.NotNull(PhoneScreen.Find(name));
            PhoneScreen.Back();
            PhoneScreen.WaitIdle();

            // Groceries are added first so that the deletion's effect on them can be checked.
            PhoneScreen.Tap(HeaderIcon("Monday", "addtolisticon"));
            PhoneScreen.CurrentDialog.Choose("Add groceries for today");
            // The grocery write finishes asynchronously, so the test polls instead of reading
            // once.
            Assert.True(PhoneScreen.RunUntil(() => App.GroceryListDatabase.GetIngredientsAsync().Result.Any(g => g.AssociatedRecipeName == name), TimeSpan.FromSeconds(5)));

            var monday = Rows("Monday");
            // The Delete item taken is the first one after the row's own Target in screen order,
            // which is the Delete that belongs to that row.
            var delete = PhoneScreen.Items.SkipWhile(i => i.Target != monday[0].Target).First(i => i.Text == "Delete");
            PhoneScreen.Tap(delete);
            // Exactly one row must go, so a deletion that removed several rows would fail here.
            Assert.True(PhoneScreen.RunUntil(() => Rows("Monday").Count == monday.Count - 1, TimeSpan.FromSeconds(5)));
            Assert.DoesNotContain(Rows("Monday"), r => r.Text == name);
            // The same recipe staying on Tuesday shows that only that day's entry was deleted, not
            // the recipe everywhere.
            Assert.Contains(Rows("Tuesday"), r => r.Text == name);
            Assert.DoesNotContain(Plan(), r => r.WeekNumber == 0 && r.DayOfWeek == "Monday" && r.Name == name);
            // Its groceries for that day go with it; the day's other recipes keep theirs.
            Assert.True(PhoneScreen.RunUntil(() => !App.GroceryListDatabase.GetIngredientsAsync().Result.Any(g => g.AssociatedRecipeName == name), TimeSpan.FromSeconds(5)));
            // The badge count must equal the number of rows left in the grocery database.
            Assert.Equal(App.GroceryListDatabase.GetIngredientsAsync().Result.Count, App.BadgeManager.CountValue);
            // Headers()[0] is Monday here, and its calorie total must be worked out again without
            // the deleted recipe.
            Assert.StartsWith("Monday  Calories " + Plan().FindAll(r => r.WeekNumber == 0 && r.DayOfWeek == "Monday").Sum(r => int.Parse(r.Calories)) + ",", Headers()[0].Text);
        }

        [Fact]
        public void A_recipe_found_in_add_mode_goes_to_the_tapped_day_from_the_sheet_or_the_details_plus()
        {
            OpenPlanner();
            CreatePlan();

            // Monday: the action sheet's "Add to meal plan".
            PhoneScreen.Tap(HeaderIcon("Monday", "addallicon"));
            PhoneScreen.WaitIdle();
            // The day's add icon opens a search page titled Add Recipe, which stays tied to the
            // day that was tapped.
            Assert.Equal("Add Recipe", PhoneScreen.CurrentPage.Title);
            PhoneScreen.Type(PhoneScreen.Items.First(i => i.Kind == "search"), "mousse");
            // Search results arrive some time after typing, hence the poll.
            Assert.True(PhoneScreen.RunUntil(() => PhoneScreen.Items.Any(i => i.Kind == "tap" && i.Text.StartsWith("Chocolate Avocado Mousse")), TimeSpan.FromSeconds(5)));
            PhoneScreen.Tap(PhoneScreen.Items.First(i => i.Kind == "tap" && i.Text.StartsWith("Chocolate Avocado Mousse")));
            // Add to meal plan must put the recipe on Monday and return to the planner.
            PhoneScreen.CurrentDialog.Choose("Add to meal plan");
            Assert.True(PhoneScreen.RunUntil(() => Rows("Monday").Any(r => r.Text == "Chocolate Avocado Mousse"), TimeSpan.FromSeconds(5)));
            Assert.IsType<MealPlannerPage>(PhoneScreen.CurrentPage);
            // TestApp.Messages collects the notices the app displays, so the confirmation text can
            // be checked.
            Assert.Contains("Recipe added to meal plan", TestApp.Messages);

            // Tuesday: "View recipe details", then the details page's "+".
            PhoneScreen.Tap(HeaderIcon("Tuesday", "addallicon"));
            PhoneScreen.WaitIdle();
            PhoneScreen.Type(PhoneScreen.Items.First(i => i.Kind == "search"), "mousse");
            Assert.True(PhoneScreen.RunUntil(() => PhoneScreen.Items.Any(i => i.Kind == "tap" && i.Text.StartsWith("Chocolate Avocado Mousse")), TimeSpan.FromSeconds(5)));
            PhoneScreen.Tap(PhoneScreen.Items.First(i => i.Kind == "tap" && i.Text.StartsWith("Chocolate Avocado Mousse")));
            PhoneScreen.CurrentDialog.Choose("View recipe details");
            PhoneScreen.WaitIdle();
            Assert.IsType<MealDetailPage>(PhoneScreen.CurrentPage);
            // The plus toolbar item on the details page adds the recipe to the day the search
            // started from, which is Tuesday.
            PhoneScreen.Tap(PhoneScreen.Items.First(i => i.Kind == "toolbar" && i.Text == "plusicon.png"));
            Assert.True(PhoneScreen.RunUntil(() => Rows("Tuesday").Any(r => r.Text == "Chocolate Avocado Mousse"), TimeSpan.FromSeconds(5)));
            PhoneScreen.WaitIdle();
            Assert.IsType<MealPlannerPage>(PhoneScreen.CurrentPage);

            // Week 0 must hold the recipe on exactly Monday and then Tuesday, in this order, with
            // no duplicate and no other day.
            Assert.Equal(new[] { "Monday", "Tuesday" }, Plan().Where(r => r.Name == "Chocolate Avocado Mousse" && r.WeekNumber == 0).Select(r => r.DayOfWeek));
        }

        [Fact]
        public void Add_to_list_puts_one_serving_of_the_days_or_the_weeks_ingredients_on_the_grocery_list()
        {
            OpenPlanner();
            CreatePlan();
            // Each catalogue ingredient list ends with one entry the app drops.
            int perDay = Plan().FindAll(r => r.WeekNumber == 0 && r.DayOfWeek == "Monday")
                .Sum(r => Newtonsoft.Json.JsonConvert.DeserializeObject<List<Ingredients>>(r.Ingredients).Count - 1);

            // perDay counts Monday's ingredients less one per recipe; for example, two recipes
            // with 10 and 8 stored entries give 9 + 7 = 16 grocery rows.
            PhoneScreen.Tap(HeaderIcon("Monday", "addtolisticon"));
            PhoneScreen.CurrentDialog.Choose("Add groceries for today");
            // The badge is polled until it reaches exactly perDay, so any extra or missing row
            // makes the test fail.
            Assert.True(PhoneScreen.RunUntil(() => App.BadgeManager.CountValue == perDay, TimeSpan.FromSeconds(5)));
            var groceries = App.GroceryListDatabase.GetIngredientsAsync().Result;
            // Every row is tagged Monday, the day whose icon was tapped.
            Assert.All(groceries, g => Assert.Equal("Monday", g.MealPlanWeekDay));
            // Tofu Scramble (a required breakfast, 2 servings): "1 (14 ounce) package firm tofu, drained".
            Assert.Contains(groceries, g => g.Ingredient == "1/2 (14 ounce) package firm tofu, drained");

            PhoneScreen.Tap(HeaderIcon("Monday", "addtolisticon"));
            PhoneScreen.CurrentDialog.Choose("Add groceries for entire week");
            // Adding the whole week after the day must total 7 * perDay, not 8 * perDay, so
            // Monday's rows are not added twice and every day adds as many rows as Monday.
            Assert.True(PhoneScreen.RunUntil(() => App.BadgeManager.CountValue == 7 * perDay, TimeSpan.FromSeconds(5)));
            // Seven distinct MealPlanWeekDay values show that every day of the week was covered.
            Assert.Equal(7, App.GroceryListDatabase.GetIngredientsAsync().Result.Select(g => g.MealPlanWeekDay).Distinct().Count());
        }

        [Fact]
        public void Refresh_deletes_the_plan_only_after_confirming()
        {
            OpenPlanner();
            CreatePlan();

            // The refresh icon is present only while a plan is shown.
            PhoneScreen.Tap(PhoneScreen.Items.First(i => i.Kind == "toolbar" && i.Text == "refreshicon.png"));
            Assert.Equal("Are you sure?", PhoneScreen.CurrentDialog.Title);
            // Cancel must keep the plan, so its day headers are still on screen.
            PhoneScreen.CurrentDialog.Choose("Cancel");
            PhoneScreen.WaitIdle();
            Assert.NotEmpty(Headers());

            // Groceries are added before the real delete so that their removal can be checked.
            PhoneScreen.Tap(HeaderIcon("Monday", "addtolisticon"));
            PhoneScreen.CurrentDialog.Choose("Add groceries for today");
            Assert.True(PhoneScreen.RunUntil(() => App.BadgeManager.CountValue > 0, TimeSpan.FromSeconds(5)));

            PhoneScreen.Tap(PhoneScreen.Items.First(i => i.Kind == "toolbar" && i.Text == "refreshicon.png"));
            // After Ok the planner goes back to Create Plan, with no toolbar items, no stored plan
            // and no isMealPlanSet preference.
            PhoneScreen.CurrentDialog.Choose("Ok");
            Assert.True(PhoneScreen.RunUntil(() => PhoneScreen.Find("< Create Plan >") != null, TimeSpan.FromSeconds(5)));
            Assert.DoesNotContain(PhoneScreen.Items, i => i.Kind == "toolbar");
            Assert.Empty(Plan());
            Assert.False(Preferences.ContainsKey("isMealPlanSet"));
            // The plan's groceries go with it.
            Assert.True(PhoneScreen.RunUntil(() => App.BadgeManager.CountValue == 0, TimeSpan.FromSeconds(5)));
            // Storage is checked only after the badge reaches zero, by which point the removal has
            // finished.
            Assert.Empty(App.GroceryListDatabase.GetIngredientsAsync().Result);
        }
    }
}
