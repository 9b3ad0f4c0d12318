namespace GoogleMobileAds.Common
{
    /// <summary>
    /// App-wide ads setup: initialization with an app id, audio volume and mute, and the iOS
    /// pause-on-background setting.
    /// </summary>
    public interface IMobileAdsClient
    {
        void Initialize(string appId);

        void SetApplicationVolume(float volume);

        void SetApplicationMuted(bool muted);

        void SetiOSAppPauseOnBackground(bool pause);
    }
}
