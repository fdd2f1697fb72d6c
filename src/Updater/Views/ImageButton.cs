/*
 * Adds three image slots to a WPF button, one for each visual state, and stores them as dependency
 * properties so that a control template can bind to them and XAML can set them. Nothing in the
 * class picks an image: the template chooses which slot is shown.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Updater.Views
{
    /// <summary>
    /// A button drawn as the image of its state: normal, under the mouse, pressed. Its template is
    /// in App.xaml.
    /// </summary>
    public class ImageButton : Button
    {
        /// <summary>
        /// Each property is registered with no metadata, so each slot defaults to null and setting
        /// it runs no change callback.
        /// </summary>
        public static readonly DependencyProperty NormalProperty = DependencyProperty.Register(nameof(Normal), typeof(ImageSource), typeof(ImageButton));
        public static readonly DependencyProperty HoverProperty = DependencyProperty.Register(nameof(Hover), typeof(ImageSource), typeof(ImageButton));
        public static readonly DependencyProperty PressedProperty = DependencyProperty.Register(nameof(Pressed), typeof(ImageSource), typeof(ImageButton));

        public ImageSource Normal
        {
            get => (ImageSource)GetValue(NormalProperty);
            set => SetValue(NormalProperty, value);
        }

        public ImageSource Hover
        {
            get => (ImageSource)GetValue(HoverProperty);
            set => SetValue(HoverProperty, value);
        }

        public ImageSource Pressed
        {
            get => (ImageSource)GetValue(PressedProperty);
            set => SetValue(PressedProperty, value);
        }
    }
}
