/*
 * Holds three settings directory paths assigned by the caller and creates any of them that do not
 * yet exist, logging each creation when a logger was supplied. The method returns the same
 * instance so it can be chained after the properties are set.
 */
using Microsoft.Extensions.Logging;

namespace Viewer.DataStore;

public class UserSettingsConfig : IUserSettingsConfig
{
    private readonly ILogger<UserSettingsConfig>? logger;

    public UserSettingsConfig(ILogger<UserSettingsConfig>? logger = null)
    {
        this.logger = logger;
    }

    public string UserSettingsDirectory { get; set; }
    public string SharedSettingsDirectory { get; set; }
    public string HiddenSharedSettingsDirectory { get; set; }

    /// <summary>
    /// The properties must be assigned first: Directory.Exists returns false for null,
    /// CreateDirectory then throws, and that exception is logged as a warning and rethrown.
    /// </summary>
    public UserSettingsConfig CreateFoldersIfNotExists()
    {
        try
        {
            if (!Directory.Exists(UserSettingsDirectory))
            {
                logger?.CreatingDirectories(UserSettingsDirectory);
                Directory.CreateDirectory(UserSettingsDirectory);
            }

            if (!Directory.Exists(SharedSettingsDirectory))
            {
                logger?.CreatingDirectories(SharedSettingsDirectory);
                Directory.CreateDirectory(SharedSettingsDirectory);
            }

            if (!Directory.Exists(HiddenSharedSettingsDirectory))
            {
                logger?.CreatingDirectories(HiddenSharedSettingsDirectory);
                Directory.CreateDirectory(HiddenSharedSettingsDirectory);
            }
        }
        catch (Exception ex)
        {
            logger?.UserSettingsError(ex.Message);
            throw;
        }

        return this;
    }
}
