/*
 * Describes one user image by an external id, a numeric id, a height and a URL. Each is a plain
 * property over a debugger-hidden field, and instances are held in the images array of
 * OlxUserData.
 */
using System.Diagnostics;

namespace Obsalin
{
    public class OlxUserImages
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _externalId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _height;

        /// <summary>
        /// This id is a long, wider than the int id on OlxUserData.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long _id;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _url;

        public string external_id
        {
            get => _externalId;
            set => _externalId = value;
        }

        public int height
        {
            get => _height;
            set => _height = value;
        }

        public long id
        {
            get => _id;
            set => _id = value;
        }

        public string url
        {
            get => _url;
            set => _url = value;
        }
    }
}
