namespace Lorrorio.GMF.Flow
{
    /// <summary>
    /// Represent reserved states
    /// </summary>
    public enum UIReservedState
    {
        /// <summary>
        /// Unassigned is 0, so an unset field reads as Unassigned.
        /// </summary>
        Unassigned,
        /// <summary>
        /// A dialog is a popup
        /// </summary>
        Dialog,
        /// <summary>
        /// A loading screen
        /// </summary>
        LoadingScreen
    }
}
