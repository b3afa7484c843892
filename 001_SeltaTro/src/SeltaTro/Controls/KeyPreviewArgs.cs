/*
 * Wraps a read-only KeyboardKey with a settable Ignore flag that starts false, for handlers to
 * inspect and mark.
 */
namespace SeltaTro.Controls
{
    public class KeyPreviewArgs
    {

        private KeyboardKey _key;

        public KeyPreviewArgs(KeyboardKey key)
        {
            Ignore = false;
            _key = key;
        }

        public KeyboardKey key
        {
            get
            {
                return _key;
            }
        }

        public bool Ignore { get; set; }
    }
}
