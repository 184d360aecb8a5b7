/*
 * One macro's type, text amount and integer percentage, with minimum and maximum bounds that the
 * setters don't enforce.
 */
namespace RecipeApp.Models
{
    public class MacroModel
    {
        public string MacroType { get; set; }
        public int Percentage { get; set; }
        public string Amount { get; set; }
        public int MinimumPercentage{ get; set; }
        public int MaximumPercentage { get; set; }
    }
}
