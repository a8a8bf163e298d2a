/*
 * Holds a showroom's postal address and coordinates as eight plain strings. There is no
 * validation, parsing or default, so each value is null until set and returns exactly the text
 * assigned. Each public property reads and writes one private field. The fields are hidden from
 * the debugger, so watch windows list each value once, under its property name. OlxUserData
 * reaches this object through its showroom_address property.
 */
using System.Diagnostics;

namespace Obsalin
{
    // Define the ShowroomAddress class
    public class OlxShowroomAddress
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _pincode;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _addressLine1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _addressLine2;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _locality;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _city;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _state;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _latitude;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _longitude;

        /// <summary>
        /// Pincode is the only property name here that starts with a capital letter, so any
        /// case-sensitive name matching treats it differently from the lowercase names beside it.
        /// </summary>
        public string Pincode
        {
            get => _pincode;
            set => _pincode = value;
        }

        public string addressLine1
        {
            get => _addressLine1;
            set => _addressLine1 = value;
        }

        public string addressLine2
        {
            get => _addressLine2;
            set => _addressLine2 = value;
        }

        public string locality
        {
            get => _locality;
            set => _locality = value;
        }

        public string city
        {
            get => _city;
            set => _city = value;
        }

        public string state
        {
            get => _state;
            set => _state = value;
        }

        /// <summary>
        /// Latitude and longitude stay as text, so a caller needing numbers must parse them and
        /// handle null or malformed values itself.
        /// </summary>
        public string latitude
        {
            get => _latitude;
            set => _latitude = value;
        }

        public string longitude
        {
            get => _longitude;
            set => _longitude = value;
        }
    }
}
