/*
 * Declares an empty component class in the shared components namespace.
 */
using Microsoft.AspNetCore.Components;

namespace Viewer.SharedComponents;

public class _Imports : ComponentBase {
}
