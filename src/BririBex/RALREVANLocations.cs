/*
 * Holds a located position that cannot change: the constructor copies latitude, longitude,
 * province, city and district into private fields, and read-only properties expose them.
 */
namespace BririBex
{
    /// <summary>
    /// A located position as the location service reports it.
    /// </summary>
    public class RALREVANLocations
    {
        private string _latitude;
        private string _longitude;
        private string _province;
        private string _city;
        private string _district;

        /// <summary>
        /// The coordinates are kept as the strings they were given, with no parsing or range check.
        /// </summary>
        public RALREVANLocations(string latitude, string longitude, string province, string city, string district,
            string street, string streetNumber, string address, string describe)
        {
            _latitude = latitude;
            _longitude = longitude;
            _province = province;
            _city = city;
            _district = district;
        }

        /// <summary>
        /// There are no setters, so a position can only change by building a new object.
        /// </summary>
        public string Latitude
        {
            get { return _latitude; }
        }

        public string Longitude
        {
            get { return _longitude; }
        }

        public string Province
        {
            get { return _province; }
        }

        public string City
        {
            get { return _city; }
        }

        public string District
        {
            get { return _district; }
        }
    }
}
