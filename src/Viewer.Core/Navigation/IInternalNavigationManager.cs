/*
 * Abstraction over Blazor navigation. It exposes the current URI and the shared lock state,
 * compares URLs while ignoring query strings, and registers location-changing and location-changed
 * handlers.
 */
using Microsoft.AspNetCore.Components.Routing;

namespace Viewer.Core.Navigation;
public interface IInternalNavigationManager
	{
		bool IsLocked { get; }

		string Uri { get; }

		void NavigateTo(string url, bool forceReload = false);
		Uri ToAbsoluteUri(string relativeUri);

		bool AbsoluteUriIsMatchingUrlIrrespectiveOfQueryStringParams(Uri compareUri);
		bool AbsoluteUriIsMatchingUrlIrrespectiveOfQueryStringParams(string compareUri);

		/// <summary>
		/// Disposing the returned object removes the changing handler.
		/// </summary>
		IDisposable RegisterLocationChangingHandler(Func<LocationChangingContext, ValueTask> locationChangingHandler);
		void RegisterLocationChangedHandler(EventHandler<LocationChangedEventArgs> locationChangedHandler);
	}
