/*
 * Holds three settings folder paths and a call that creates them and returns the concrete config.
 */
namespace Viewer.DataStore;

public interface IUserSettingsConfig
{
    string UserSettingsDirectory { get; set; }
    string SharedSettingsDirectory { get; set; }
    string HiddenSharedSettingsDirectory { get; set; }

    UserSettingsConfig CreateFoldersIfNotExists();
}
