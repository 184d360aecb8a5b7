/*
 * Holds one public static integer daily total and one unit string for each nutrient, with each
 * unit taken from MeasurementUnits. The fields are mutable statics, not constants, so an
 * assignment anywhere changes the value every reader sees for the rest of the process.
 */
using System;

namespace RecipeApp.Enum
{
    /// <summary>
    /// Members come in pairs, a DailyTotal integer followed by its Measurement string, and adding a
    /// nutrient means adding both to keep the pattern.
    /// </summary>
    public static class TotalDailyValue
    {
        /// <summary>
        /// Units differ between pairs (grams here, milligrams for cholesterol), so a total should
        /// only be compared with an amount in its own unit.
        /// </summary>
        public static int FatDailyTotal = 65;
        public static string FatMeasurement = MeasurementUnits.Grams;
        public static int SaturatedFatDailyTotal = 20;
        public static string SaturatedFatMeasurement = MeasurementUnits.Grams;
        public static int CholesterolDailyTotal = 300;
        public static string CholesterolMeasurement = MeasurementUnits.Milligrams;
        public static int SodiumDailyTotal = 2300;
        public static string SodiumMeasurement = MeasurementUnits.Milligrams;
        public static int PotassiumDailyTotal = 3500;
        public static string PotassiumMeasurement = MeasurementUnits.Milligrams;
        public static int CarbsDailyTotal = 300;
        public static string CarbsMeasurement = MeasurementUnits.Grams;
        public static int FiberDailyTotal = 25;
        public static string FiberMeasurement = MeasurementUnits.Grams;
        public static int ProteinDailyTotal = 50;
        public static string ProteinMeasurement = MeasurementUnits.Grams;
        /// <summary>
        /// This total uses MeasurementUnits.InternationalUnit rather than a mass unit like its
        /// neighbours.
        /// </summary>
        public static int VitaminADailyTotal = 5000;
        public static string VitaminAMeasurement = MeasurementUnits.InternationalUnit;
        public static int VitaminCDailyTotal = 60;
        public static string VitaminCMeasurement = MeasurementUnits.Milligrams;
        public static int CalciumDailyTotal = 1000;
        public static string CalciumMeasurement = MeasurementUnits.Milligrams;
        public static int IronDailyTotal = 18;
        public static string IronMeasurement = MeasurementUnits.Milligrams;
        /// <summary>
        /// Totals are ints, so small values such as 2 here have no fractional part.
        /// </summary>
        public static int ThiaminDailyTotal = 2;
        public static string ThiaminMeasurement = MeasurementUnits.Milligrams;
        public static int NiacinDailyTotal = 20;
        public static string NiacinMeasurement = MeasurementUnits.Milligrams;
        public static int VitaminB6DailyTotal = 2;
        public static string VitaminB6Measurement = MeasurementUnits.Milligrams;
        public static int MagnesiumDailyTotal = 400;
        public static string MagnesiumMeasurement = MeasurementUnits.Milligrams;
        /// <summary>
        /// This is the only pair measured in micrograms.
        /// </summary>
        public static int FolateDailyTotal = 400;
        public static string FolateMeasurement = MeasurementUnits.Micrograms;
    }
}
