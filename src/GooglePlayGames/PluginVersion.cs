namespace GooglePlayGames
{
    /// <summary>
    /// Plugin version. Generated automatically by the build processor.
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// The version (message file revision, not plugin revision) as an integer.
        /// </summary>
        public const int VersionInt = 2306;

        /// <summary>
        /// The version (message file revision, not plugin revision) as a string.
        /// </summary>
        public const string VersionString = "0.9.02";

        /// <summary>
        /// The minimum GMS core version that this plugin works with as an integer.
        ///
        /// This version is used to send information back to the GPG
        /// Quest/Events Services. It is not intended to be 100% correct, and is
        /// a best effort at the GMS Core version. Based on the features
        /// used by the game, a different version may be reported.
        /// </summary>
        public const long MinGmsCoreVersionCode = 4452000;
    }
}
