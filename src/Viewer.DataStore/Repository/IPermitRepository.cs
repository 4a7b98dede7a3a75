/*
 * Contract to append an encrypted permit record and list the stored records.
 */
using Viewer.DataStore.Models.Entities;

namespace Viewer.DataStore.Repository;

public interface IPermitRepository
{
    Task AddRecord(string record);

    Task<IEnumerable<EncryptedPermitRecord>> GetAllRecords();
}
