/*
 * Wraps Blazor's NavigationManager so that each programmatic NavigateTo call runs inside the
 * shared lock's unlocked window. IsLocked therefore reads false only while such a call is
 * executing. The lock is registered as a singleton, so every transient instance of this manager
 * sees the same state. The remaining members forward directly to NavigationManager or compare
 * absolute URLs.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;

namespace Viewer.Core.Navigation;

	internal class InternalNavigationManager(NavigationManager navigationManager, IInternalNavigationLock navLock) : IInternalNavigationManager
	{
		#region Private Fields

		private readonly NavigationManager navigationManager = navigationManager;
		private readonly IInternalNavigationLock navLock = navLock;

		#endregion

		#region Public Properties

		public bool IsLocked => navLock.IsLocked;

		public string Uri => navigationManager.Uri;

		#endregion Public Properties

		#region Private Properties

		/// <summary>
		/// Recomputed on each access from the current Uri, so comparisons always use the present
		/// location.
		/// </summary>
		private Uri AbsoluteUri => ToAbsoluteUri(Uri);

		#endregion Private Properties

		#region Public Methods

		public bool AbsoluteUriIsMatchingUrlIrrespectiveOfQueryStringParams(Uri compareUri)
			=> IsMatchingUrlIrrespectiveOfQueryStringParams(AbsoluteUri, compareUri);

		/// <summary>
		/// The string is first resolved against the app's base URI, so a relative path such as
		/// "manage" is compared in absolute form.
		/// </summary>
		public bool AbsoluteUriIsMatchingUrlIrrespectiveOfQueryStringParams(string compareUri)
			=> IsMatchingUrlIrrespectiveOfQueryStringParams(AbsoluteUri, ToAbsoluteUri(compareUri));

		/// <summary>
		/// The lock opens just before the underlying call and closes once that call returns.
		/// </summary>
		public void NavigateTo(string url, bool forceReload = false)
			=> navLock.InvokeWhileUnlocked(() => navigationManager.NavigateTo(url, forceReload));

		public void RegisterLocationChangedHandler(EventHandler<LocationChangedEventArgs> locationChangedHandler)
			=> navigationManager.LocationChanged += locationChangedHandler;

		public IDisposable RegisterLocationChangingHandler(Func<LocationChangingContext, ValueTask> locationChangingHandler)
			=> navigationManager.RegisterLocationChangingHandler(locationChangingHandler);

		public Uri ToAbsoluteUri(string relativeUri)
			=> navigationManager.ToAbsoluteUri(relativeUri);

		#endregion Public Methods

		private static bool IsMatchingUrlIrrespectiveOfQueryStringParams(Uri uri, Uri otherUri)
			=> AsUrlWithoutQueryString(uri) == AsUrlWithoutQueryString(otherUri);

		private static string AsUrlWithoutQueryString(Uri uri)
			=> uri.GetLeftPart(UriPartial.Path);
	}
