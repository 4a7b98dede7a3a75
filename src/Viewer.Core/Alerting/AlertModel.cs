/*
 * Plain data holder pairing an alert category with an optional title and message.
 */
namespace Viewer.Core.Alerting;
public class AlertModel
	{
		public AlertCategory AlertCategory { get; set; }

		public string? Title { get; set; }

		public string? Message { get; set; }
	}
