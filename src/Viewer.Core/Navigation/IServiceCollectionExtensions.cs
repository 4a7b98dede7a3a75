using Microsoft.Extensions.DependencyInjection;

namespace Viewer.Core.Navigation;
public static class IServiceCollectionExtensions
	{
		public static IServiceCollection AddNavigationServices(this IServiceCollection services)
		{
			// Note: If InternalNavigationManager is registered as singleton, NavigationLocks will break in Blazor Server
			services.AddTransient<IInternalNavigationManager, InternalNavigationManager>();
			// One lock is shared by every transient manager, so its state spans all of them.
			services.AddSingleton<IInternalNavigationLock, InternalNavigationLock>();

			return services;
		}
	}
