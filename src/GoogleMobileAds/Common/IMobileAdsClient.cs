namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Mobile ads client interface. Provies methods which currently operate on the native SDKs,
    /// allowing us to unittest adtapter code.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initialize Google Mobile Ads native SDK.
        /// </summary>
        void Initialize(string appId);

        /// <summary>
        /// Sets the global app volume.
        /// This feature is currently available for AdColony and Vungle.
        /// </summary>
        /// <param name="volume">The app volume which should be between 0.0f and 1.0f (inclusive),
        /// where 0.0f represents silence and 1.0f represents full volume.</param>
        void SetApplicationVolume(float volume);

        /// <summary>
        /// Mutes or unmutes the app. This feature is currently available for AdColony and Vungle.
        /// </summary>
        /// <param name="muted">The value `true` to mute, `false` to unmute.</param>
        void SetApplicationMuted(bool muted);

        /// <summary>
        /// [iOS Only] Sets whether the app should pause when it is put to the background.
        /// </summary>
        /// <param name="pause"><code>false</code> to disable applications pausing when
        /// in background, <code>true</code> to revert to the default behavior.</param>
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
