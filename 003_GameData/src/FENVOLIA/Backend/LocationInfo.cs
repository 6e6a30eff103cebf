/*
 * Holds a country code and time zone. The two constants are the CloudFront viewer header names
 * that Downloader looks up, and it falls back to "US" and "Unknown".
 */
namespace FENVOLIA.Backend
{
    public class LocationInfo
    {
        public const string CloudFrontViewerCountry = "CloudFront-Viewer-Country";
        public const string CloudFrontViewerTimeZone = "CloudFront-Viewer-Time-Zone";

        public string CountryCode2Letter { get; protected set; }
        public string TimeZone { get; protected set; }

        public LocationInfo(string countryCode2Letter, string timeZone)
        {
            this.CountryCode2Letter = countryCode2Letter;
            this.TimeZone = timeZone;
        }
    }
}
