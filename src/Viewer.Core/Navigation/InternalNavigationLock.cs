/*
 * Shared boolean gate that starts locked. It opens only while a single callback runs.
 */
namespace Viewer.Core.Navigation;

    internal class InternalNavigationLock : IInternalNavigationLock
    {
        #region Fields

        private bool locked = true;

        #endregion

        #region Properties

        public bool IsLocked => locked;

        public bool IsUnlocked => !IsLocked;

        #endregion

        #region Methods

        /// <summary>
        /// If the action throws, the final line is skipped and the gate stays open. A null action
        /// leaves the gate locked afterwards.
        /// </summary>
        public void InvokeWhileUnlocked(Action action)
        {
            locked = false;
            action?.Invoke();
            locked = true;
        }

        #endregion
    }
