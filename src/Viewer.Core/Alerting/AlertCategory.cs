namespace Viewer.Core.Alerting;
/// <summary>
/// Values are implicit, 0 to 3 in declaration order, so inserting or reordering members renumbers
/// them.
/// </summary>
public enum AlertCategory
	{
		/// <summary>
		/// A standard informative message regarding the operation of the system, UI, application, etc.
		/// </summary>
		Info,
		/// <summary>
		/// A message informing of a successful operation of the system, UI, application, etc.
		/// </summary>
		Success,
		/// <summary>
		/// A message (serious or otherwise) informing of an issue with the system, UI, application, etc.
		/// </summary>
		Warning,
		/// <summary>
		/// A message informing of a severe or breaking error/issue with the system, UI, application, etc.
		/// </summary>
		Danger
	}
