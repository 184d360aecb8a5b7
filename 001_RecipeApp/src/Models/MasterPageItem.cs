/*
 * Menu item pairing a title and icon source with a target Type.
 */
using SQLite;
using System;

namespace RecipeApp.Models
{
    public class MasterPageItem
    {
        public string Title { get; set; }
        public string IconSource { get; set; }
        public Type TargetType { get; set; }
    }
}
