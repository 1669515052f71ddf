/*
 * Immutable location criteria for a provider search. The constructor rejects coordinates outside
 * the latitude and longitude ranges and a radius below 1. City, state and zip code are optional
 * and stored without checks.
 */
using System;

namespace CrossCarrier.Model
{
    public class ProviderSearchLocationFilter
    {
        public ProviderSearchLocationFilter(double latitude, double longitude, int searchRadius, 
            string city = null, string state = null, string zipCode = null)
        {
            // Checks run in order, so a bad latitude is reported before a bad longitude; the
            // bounds are inclusive, so values such as 90.0 and -180.0 are accepted.
            if (latitude > 90.0 || latitude < -90.0)
            {
                throw new ArgumentOutOfRangeException(nameof(latitude));
            }
            Latitude = latitude;

            if (longitude > 180.0 || longitude < -180.0)
            {
                throw new ArgumentOutOfRangeException(nameof(longitude));
            }
            Longitude = longitude;

            if (searchRadius < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(searchRadius));
            }
            SearchRadius = searchRadius;

            City = city;
            State = state;
            ZipCode = zipCode;
        }

        public double Latitude { get; }
        public double Longitude { get; }
        public int SearchRadius { get; }
        public string City { get; }
        public string State { get; }
        public string ZipCode { get; }
    }
}
