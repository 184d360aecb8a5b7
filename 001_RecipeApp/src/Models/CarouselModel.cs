/*
 * Wraps one image string for a carousel item; the constructor assigns it through the Image
 * property, which only reads and writes a backing field.
 */
namespace RecipeApp.Models
{
    public class CarouselModel
    {
        string _image;

        public CarouselModel(string imagestr)
        {
            Image = imagestr;
        }

        public string Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
            }
        }
    }
}
