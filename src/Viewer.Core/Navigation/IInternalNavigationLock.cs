namespace Viewer.Core.Navigation;

	internal interface IInternalNavigationLock
	{
		bool IsLocked { get; }

		bool IsUnlocked { get; } // For readability due to double logical negation in consuming code

		/// <summary>
		/// The lock is open only while action runs.
		/// </summary>
		void InvokeWhileUnlocked(Action action);
	}
