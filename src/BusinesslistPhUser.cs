/*
 * Two property-only types: BusinesslistPhUser wraps one BusinesslistPhUserData under a member
 * named data, and that type carries a single user's fields: text, flags, an id, an image array, a
 * phone, a showroom address and an untyped locations value. Member names keep the lowercase
 * snake_case spelling used by the data they mirror, so renaming them changes how they match that
 * data. Neither type has a constructor or validation, so each member keeps its language default
 * until set.
 */
namespace Obsalin
{
    public class BusinesslistPhUser
    {
        /// <summary>
        /// Null until assigned, so code reading data must handle a wrapper with no user.
        /// </summary>
        private BusinesslistPhUserData dataField;

        public BusinesslistPhUserData data
        {
            get { return dataField; }
            set { dataField = value; }
        }
    }

    /// <summary>
    /// Without a constructor, strings and the array start null, bools false and id 0; callers
    /// cannot tell an unset field from a real false or zero.
    /// </summary>
    public class BusinesslistPhUserData
    {
        private string aboutField;
        private bool anonymousField;
        private bool has_phoneField;
        private int idField;
        /// <summary>
        /// Null rather than empty when never set, so check before taking Length or indexing.
        /// </summary>
        private BusinesslistPhUserImages[] imagesField;
        private bool is_bannedField;
        private bool is_businessField;
        /// <summary>
        /// has_phone, is_phone_visible and phone are stored independently; nothing here forces
        /// phone to be non-empty when either flag is true.
        /// </summary>
        private bool is_phone_visibleField;
        private string langField;
        /// <summary>
        /// Typed as object, so it can hold any value and needs a type check or cast before use.
        /// </summary>
        private object locationsField;
        private string nameField;
        private bool name_providedField;
        private string phoneField;
        /// <summary>
        /// Null when no address was assigned.
        /// </summary>
        private BusinesslistPhShowroomAddress showroom_addressField;
        private string verification_statusField;

        public string about
        {
            get { return aboutField; }
            set { aboutField = value; }
        }

        public bool anonymous
        {
            get { return anonymousField; }
            set { anonymousField = value; }
        }

        public bool has_phone
        {
            get { return has_phoneField; }
            set { has_phoneField = value; }
        }

        public int id
        {
            get { return idField; }
            set { idField = value; }
        }

        public BusinesslistPhUserImages[] images
        {
            get { return imagesField; }
            set { imagesField = value; }
        }

        public bool is_banned
        {
            get { return is_bannedField; }
            set { is_bannedField = value; }
        }

        public bool is_business
        {
            get { return is_businessField; }
            set { is_businessField = value; }
        }

        public bool is_phone_visible
        {
            get { return is_phone_visibleField; }
            set { is_phone_visibleField = value; }
        }

        public string lang
        {
            get { return langField; }
            set { langField = value; }
        }

        public object locations
        {
            get { return locationsField; }
            set { locationsField = value; }
        }

        public string name
        {
            get { return nameField; }
            set { nameField = value; }
        }

        public bool name_provided
        {
            get { return name_providedField; }
            set { name_providedField = value; }
        }

        public string phone
        {
            get { return phoneField; }
            set { phoneField = value; }
        }

        public BusinesslistPhShowroomAddress showroom_address
        {
            get { return showroom_addressField; }
            set { showroom_addressField = value; }
        }

        public string verification_status
        {
            get { return verification_statusField; }
            set { verification_statusField = value; }
        }
    }
}
