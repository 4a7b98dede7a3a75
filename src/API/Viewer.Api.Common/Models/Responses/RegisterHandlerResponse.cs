/*
 * Reply to RegisterHandler, carrying only the base success and error fields.
 */
namespace Viewer.Api.Common.Models.Responses
{
    public class RegisterHandlerResponse : ViewerApiResponse
    {
    }
}
