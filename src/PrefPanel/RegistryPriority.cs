namespace PrefPanel
{
    /// <summary>
    /// Defines the order of registry reads for PrefPanel.
    /// </summary>
    public enum RegistryPriority
    {
        /// <summary>
        /// Values start at 1, so a default of zero matches no member; lower values are read first.
        /// </summary>
        GroupPolicyEnabled = 1,
        AdminLockdown,
        CurrentUserLockdown,
        CurrentUserPreferences,
        DefaultFallback
    }
}
