namespace Viewer.Api.Common.Models
{
    /// <summary>
    /// A representation of the information in a CATALOG.031 file.
    /// This information is mostly so that programs executing other than the viewer that would like to have some awareness of a viewer installation's capabilities or state can take some potentially useful app-side action if something interesting is found that is lower-level than that offered by the endpoint inputs and validation, but potentially useful information for a broader number of consuming apps.
    /// </summary>
    public class Catalogue
    {
        /// <summary>
        /// Has no initializer, so an absent date stays default(DateTimeOffset), not the current
        /// time.
        /// </summary>
        public DateTimeOffset PublishedDate { get; init; }
        /// <summary>
        /// May be null; nothing here requires a name.
        /// </summary>
        public string? Name { get; init; }
        /// <summary>
        /// Defaults to an empty sequence, so callers can enumerate without a null check unless a
        /// payload sets null explicitly.
        /// </summary>
        public IEnumerable<CatalogueEntry> Entries { get; init; } = [];
    }

    /// <summary>
    /// One catalogue item; every string field defaults to empty rather than null, and the numeric
    /// series defaults to zero.
    /// </summary>
    public class CatalogueEntry
    {
        /// <summary>
        /// Guid.Empty means the payload carried no id.
        /// </summary>
        public Guid Id { get; init; } = Guid.Empty;

        /// <summary>
        /// This represents the effective version of the source dataset from which this data was generated.
        /// If the catalogue available came from the download service, you should check the update service to determine if there are publication updates available.
        /// The cell data that supports updates can be found in the update storage directory, not in this directory.
        /// </summary>
        public int LatestSeries { get; init; } = 0;

        /// <summary>
        /// While this field can hold multiple polygon strings, the viewer presently always only parses and uses the first one. It has been left as an array to accommodate for future schema changes.
        /// Encoded as "{longitude, latitude | ...}{ring string| ...}"
        /// Where every two coordinates define a longitude and then latitude coordinate of a vertex (in EPSG:4326).
        /// A set of these vertices is terminated by ` ` then the edge geometry, separated by `|`:
        /// N: north, NE: north-east, E: east, SE: south-east, S: south, SW: south-west, W: west, NW: north-west
        /// While there is typically 4 compass directions in the set, if there are more than that, each direction after represents the edge direction of that vertex.
        /// If you were to imagine the edges of a complicated hexadecagon for example, there might be 8 geometries in the edges set, where other edges have directions such as NNW, ENE etc.
        /// </summary>
        public string Polygons { get; init; } = string.Empty;

        /// <summary>
        /// A ENC-style Cell ID, not always in accordance to S-57 spec, administered by IHO.
        /// Example: "GB800001"
        /// </summary>
        public string PublicId { get; init; } = string.Empty;

        /// <summary>
        /// This is sanitised by the app so, for display purposes, providing this field is probably unnecessary.
        /// </summary>
        public string Name { get; init; } = string.Empty;

        /// <summary>
        /// This is sanitised by the app so, for display purposes, providing this field is probably unnecessary.
        /// </summary>
        public string Description { get; init; } = string.Empty;
    }
}
