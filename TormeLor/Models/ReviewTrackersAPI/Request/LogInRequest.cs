/*
 * Holds only the static /auth path; the request carries no fields itself.
 */
namespace TormeLor.Models.ReviewTrackersAPI.Request
{
    public class LogInRequest
    {
        public static string endpoint => "/auth";
    }
}
