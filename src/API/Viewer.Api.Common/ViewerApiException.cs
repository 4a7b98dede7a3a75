/*
 * Exception for failed viewer replies, thrown by ViewerApiResponse.AssertSuccess with the reply's
 * error message.
 */
namespace Viewer.Api.Common
{
    public class ViewerApiException : Exception
    {
        public ViewerApiException(string message) : base(message)
        {
        }
        public ViewerApiException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
