namespace Ixdedex.Unity.Voice
{
    /// <summary>
    /// The voice client that an IxdedexAudioSource is initialized with and keeps.
    /// </summary>
    public class UnityVoiceClient
    {
    }
}
