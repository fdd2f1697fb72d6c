/*
 * Supplies the four display strings of one button, one per visual state, by calling a delegate for
 * each. Each accessor evaluates its delegate afresh on every call, so the returned string reflects
 * its source at that moment.
 */
using System;

namespace L2Updater.Updater.StateButtons
{
    public class StateButton
    {
        private Func<string> _normal;
        private Func<string> _hover;
        private Func<string> _click;
        private Func<string> _disable;
        public StateButton( Func<string> normal, Func<string> hover, Func<string> click, Func<string> disable) {
            _normal = normal;
            _hover = hover;
            _click = click;
            _disable = disable;
        }

        public string Normal()
        {
            return _normal.Invoke();
        }
        public string Hover()
        {
            return _hover.Invoke();
        }
        public string Click()
        {
            return _click.Invoke();
        }

        public string Disable()
        {
            return _disable.Invoke();
        }
    }
}
