/*
 * Models a user profile as a flat set of read-write properties, each backed by a private field
 * hidden from the debugger. OlxUser wraps the profile in a single data property. Nested objects
 * come from OlxUserImages for the images array and from OlxShowroomAddress for the showroom
 * address. Nothing is computed, validated or defaulted: references start null, flags start false
 * and the id starts at zero, and setters store whatever they receive.
 */
using Obsalin;
using System.Diagnostics;

namespace Obsalin
{
    // Define the UserData class
    public class OlxUserData
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _about;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _anonymous;

        /// <summary>
        /// has_phone, is_phone_visible and phone are stored separately and never checked against
        /// each other, so a true flag does not ensure that phone holds text.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _hasPhone;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _id;

        /// <summary>
        /// The images array is null until assigned and is returned by reference, so changes made to
        /// the array obtained from the getter reach this object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private OlxUserImages[] _images;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _isBanned;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _isBusiness;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _isPhoneVisible;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _lang;

        /// <summary>
        /// Locations is typed as object, so its contents have no fixed shape here and a caller must
        /// check the runtime type before using it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object _locations;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _nameProvided;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _phone;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private OlxShowroomAddress _showroomAddress;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _verificationStatus;

        public string about
        {
            get => _about;
            set => _about = value;
        }

        public bool anonymous
        {
            get => _anonymous;
            set => _anonymous = value;
        }

        public bool has_phone
        {
            get => _hasPhone;
            set => _hasPhone = value;
        }

        public int id
        {
            get => _id;
            set => _id = value;
        }

        public OlxUserImages[] images
        {
            get => _images;
            set => _images = value;
        }

        public bool is_banned
        {
            get => _isBanned;
            set => _isBanned = value;
        }

        public bool is_business
        {
            get => _isBusiness;
            set => _isBusiness = value;
        }

        public bool is_phone_visible
        {
            get => _isPhoneVisible;
            set => _isPhoneVisible = value;
        }

        public string lang
        {
            get => _lang;
            set => _lang = value;
        }

        public object locations
        {
            get => _locations;
            set => _locations = value;
        }

        public string name
        {
            get => _name;
            set => _name = value;
        }

        public bool name_provided
        {
            get => _nameProvided;
            set => _nameProvided = value;
        }

        public string phone
        {
            get => _phone;
            set => _phone = value;
        }

        public OlxShowroomAddress showroom_address
        {
            get => _showroomAddress;
            set => _showroomAddress = value;
        }

        public string verification_status
        {
            get => _verificationStatus;
            set => _verificationStatus = value;
        }
    }

    public class OlxUser
    {
        /// <summary>
        /// OlxUser adds only this one level of nesting, and data is null until set, so reading
        /// profile values needs a null check first.
        /// </summary>
        public OlxUserData data { get; set; }
    }
}
