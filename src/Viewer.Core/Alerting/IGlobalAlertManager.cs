namespace Viewer.Core.Alerting;
/// <summary>
/// Provides a singular collection of Alerts that can be used and referenced throughout the application from a single point.
/// </summary>
public interface IGlobalAlertManager
	{
		/// <summary>
		/// Creates a <see cref="AlertModel"/> and adds it to the cache
		/// </summary>
		/// <param name="alertStyle">Defines the <see cref="AlertCategory"/> that should be used, directly influencing the color and theme treatment for alerts.</param>
		/// <param name="title">Provides the alert title.</param>
		/// <param name="message">Provides the specific alert message.</param>
		void CreateAlert(AlertCategory alertStyle, string title, string message);

		/// <summary>
		/// Provides access to the defined <see cref="AlertModel"/>.
		/// </summary>
		/// <param name="alertId">The global <see cref="Guid"/> used to identify the alert.</param>
		/// <returns>A <see cref="AlertModel"/></returns>
		AlertModel? GetAlert(Guid alertId);
	}
