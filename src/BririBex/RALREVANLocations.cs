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

        public RALREVANLocations(string latitude, string longitude, string province, string city, string district,
            string street, string streetNumber, string address, string describe)
        {
            _latitude = latitude;
            _longitude = longitude;
            _province = province;
            _city = city;
            _district = district;
        }

        public string LatitudeVriSuf
        {
            get { return _latitude; }
        }

        public string LongitudeVriSuf
        {
            get { return _longitude; }
        }

        public string ProvinceVriSuf
        {
            get { return _province; }
        }

        public string CityVriSuf
        {
            get { return _city; }
        }

        public string DistrictVriSuf
        {
            get { return _district; }
        }
    }
}
