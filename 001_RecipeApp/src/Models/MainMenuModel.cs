/*
 * Main-menu entry with title, image, query name and a date window; nothing checks that the start
 * precedes the end.
 */
using System;

namespace RecipeApp.Models
{
    public class MainMenuModel
    {
        public string Title { get; set; }
        public string Image { get; set; }
        public string QueryName { get; set; }
        public DateTime PrioritizeDateStart { get; set; }
        public DateTime PrioritizeDateEnd { get; set; }
    }
}
