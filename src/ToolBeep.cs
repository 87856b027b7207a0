namespace TalnoVan
{
    /// <summary>
    /// Sound prompts, played through the handheld's beeper.
    /// </summary>
    public class ToolBeep
    {
        /// <summary>
        /// The beeper mode of a successful scan.
        /// </summary>
        public const int AUDIO_SUCCESS = 1;

        /// <summary>
        /// The beeper needs no loading; kept for the start-up call.
        /// </summary>
        public static void initAudio()
        {
        }

        /// <summary>
        /// Sounds the beeper once in the given mode; the beeper has no loop.
        /// </summary>
        public static void play(int sound, bool loop)
        {
            Device.SpBeeper(sound);
        }
    }
}
