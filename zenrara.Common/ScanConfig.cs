/*
 * Plays feedback WAV files from the application base directory, creating a new SoundPlayer on each
 * call.
 */
using System.Media;

namespace zenrara.Common
{
    public class ScanConfig
    {
        public static void PlayScannedSound()
        {
            SoundPlayer PlayScMp3 = new SoundPlayer();
            PlayScMp3.SoundLocation = System.IO.Path.Combine(AppConfig.AppPath, "Scan.wav");
            // Play is asynchronous, so the method returns before the sound ends.
            PlayScMp3.Play();
        }
        public static void PlayErrprSound()
        {
            SoundPlayer PlayScMp3 = new SoundPlayer();
            PlayScMp3.SoundLocation = System.IO.Path.Combine(AppConfig.AppPath, "error.wav");
            PlayScMp3.Play();
        }
    }
}
