/*
 * Holds only the static /locations path; it has no body fields.
 */
namespace TormeLor.Models.ReviewTrackersAPI.Request
{
    public class GetLocationsRequest
    {
        public static string endpoint => "/locations";
    }
}
