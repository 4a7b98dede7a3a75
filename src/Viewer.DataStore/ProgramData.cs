/*
 * Builds the application's data paths under a machine-wide base (CommonApplicationData joined with
 * a fixed company-name constant and the constructor's application name) and a per-user base under
 * LocalApplicationData. Every folder getter recomputes its path on each call. EnsureFolders
 * creates the catalogue and cells folders, then marks them, and the authority folder if present,
 * as hidden.
 */
namespace Viewer.DataStore;

public class ProgramData(string applicationName)
{
    private static readonly string CompanyName = "QuadaNex";

    public string LogsFolder()
    {
        return Path.Combine(ProgramDataFolder(), "logs");
    }

    private string CatalogueFolder()
    {
        return Path.Combine(ProgramDataFolder(), "Catalogue");
    }

    public string CatalogueDataFilePath()
    {
        return Path.Combine(CatalogueFolder(), "Current.advCatalogue");
    }

    public string CellsFolder()
    {
        return Path.Combine(ProgramDataFolder(), "Cells");
    }

    internal string AuthorityFolder()
    {
        return Path.Combine(ProgramDataFolder(), "Authority");
    }

    internal string SettingsFolder()
    {
        return Path.Combine(ProgramDataFolder(), "Settings");
    }

    internal string UserSettingsFolder()
    {
        // Path.Join concatenates its segments without dropping earlier ones when a later segment
        // is rooted, unlike the Path.Combine used for the machine-wide base.
        return Path.Join(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            CompanyName, applicationName);
    }

    internal string ProgramDataFolder()
    {
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            CompanyName, applicationName);
    }

    /// <summary>
    /// Only the catalogue and cells folders are created; the authority folder is hidden only if it
    /// already exists, and the settings and logs folders are not touched.
    /// </summary>
    public void EnsureFolders()
    {
        var catalogueFolder = CatalogueFolder();
        Directory.CreateDirectory(catalogueFolder);
        Directory.CreateDirectory(CellsFolder());

        HideFolder(catalogueFolder);
        HideFolder(CellsFolder());
        HideFolder(AuthorityFolder());
    }

    /// <summary>
    /// A missing folder is skipped rather than created; the OR keeps any attributes already set on
    /// the folder.
    /// </summary>
    private static void HideFolder(string path)
    {
        var dirInfo = new DirectoryInfo(path);
        if (dirInfo.Exists)
        {
            dirInfo.Attributes |= FileAttributes.Hidden;
        }
    }
}
