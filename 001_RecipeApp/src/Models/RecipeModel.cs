/*
 * Data shapes for recipes: an SQLite recipe row whose nutrition values, ingredients and directions
 * are all kept as strings, plus small JSON-mapped types for directions, subtitles and ingredient
 * lines. The Ingredients type is both a JSON shape and an SQLite row with checked, saved and
 * meal-plan fields, linked to its recipe by id and name strings rather than a database relation.
 */
using System;
using Newtonsoft.Json;
using Parse;
using SQLite;

namespace RecipeApp.Models
{
    /// <summary>
    /// Pairs a category with an integer count per day.
    /// </summary>
    public class MealRequiredModel
    {
        public string Category { get; set; }
        public int DayQuantity { get; set; }
    }

    /// <summary>
    /// Keyed by a local auto-incremented ID; ObjectId is a separate string identifier, so the two
    /// keys are independent.
    /// </summary>
    public class RecipeModel
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string ObjectId { get; set; }
        public string Name { get; set; }
        public string Image { get; set; }
        public string Serving { get; set; }
        public string TotalTime { get; set; }
        public string Subtitle { get; set; }
        /// <summary>
        /// Nutrition figures are stored as text, so any arithmetic on them needs parsing first.
        /// </summary>
        public string Calories { get; set; }
        public string Fat { get; set; }
        public string SaturatedFat { get; set; }
        public string Cholesterol { get; set; }
        public string Sodium { get; set; }
        public string Potassium { get; set; }
        public string Carbohydrates { get; set; }
        public string Fiber { get; set; }
        public string Protein { get; set; }
        public string Sugars { get; set; }
        public string VitaminA { get; set; }
        public string VitaminC { get; set; }
        public string Calcium { get; set; }
        public string Iron { get; set; }
        public string Thiamin { get; set; }
        public string Niacin { get; set; }
        public string VitaminB6 { get; set; }
        public string Magnesium { get; set; }
        public string Folate { get; set; }
        public string Category { get; set; }
        /// <summary>
        /// Ingredients and Directions are single strings here, not collections of the typed classes
        /// below.
        /// </summary>
        public string Ingredients { get; set; }
        public string Directions { get; set; }
        /// <summary>
        /// Both default to 0 and null when never assigned.
        /// </summary>
        public int WeekNumber { get; set; }
        public string DayOfWeek { get; set; }
    }

    public class Directions
    {
        /// <summary>
        /// Without OptIn on this class, DirectionStepNumber is serialized too, under its own name.
        /// </summary>
        [JsonProperty("Direction")]
        public string Direction { get; set; }
        public int DirectionStepNumber { get; set; }
    }

    /// <summary>
    /// OptIn limits JSON to members marked JsonProperty, here only Detail.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class Subtitle
    {
        [JsonProperty("Detail")]
        public string Detail{ get; set; }
    }

    /// <summary>
    /// Under OptIn, Json.NET reads and writes only Ingredient; the other properties are ignored by
    /// JSON and persist only through SQLite.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class Ingredients
    {

        [JsonProperty("Ingredient")]
        public string Ingredient { get; set; }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        /// <summary>
        /// The owning recipe is referenced by these two strings; the database enforces no link.
        /// </summary>
        public string AssociatedRecipeId { get; set; }
        public string AssociatedRecipeName { get; set; }
        public bool IsSaved { get; set; }
        public bool IsTitleOnly { get; set; }
        public bool IngredientChecked { get; set; }
        public double Measurement { get; set; }
        public string IngredientText { get; set; }
        public int MealPlanWeekNumber { get; set; }
        public string MealPlanWeekDay { get; set; }
    }
}
