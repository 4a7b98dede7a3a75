/*
 * Contract to save and read back activation details, given as base64-encoded text.
 */
namespace Viewer.DataStore.Repository;

public interface IActivationRepository
{
    Task SetActivationDetails(string base64Encoded);

    Task<string> GetActivationDetails();
}
