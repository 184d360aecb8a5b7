namespace RecipeApp.Enum
{
    /// <summary>
    /// The unit texts written after nutrient amounts, e.g. "450 mg".
    /// </summary>
    public static class MeasurementUnits
    {
        public const string Grams = "g";
        public const string Milligrams = "mg";
        public const string Micrograms = "mcg";
        public const string InternationalUnit = "IU";
    }
}
