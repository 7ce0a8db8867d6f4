/*
 * Wraps SoundPlayer so that each Play first stops any sound in progress and then reloads the file
 * from SoundLocation.
 */
using System.Media;

namespace HJMainUI.SectionPersonalSetting
{
    /// <summary>
    /// 播放提示音(*.wav)
    /// </summary>
    public class HJSoundPlayer
    {
        private SoundPlayer player = new SoundPlayer();

        /// <summary>
        /// 声音文件路径
        /// </summary>
        public string SoundLocation
        {
            get { return player.SoundLocation; }
            set { player.SoundLocation = value; }
        }

        /// <summary>
        /// 异步播放(先停止正在播放的声音)，文件不存在或不是wav时抛出异常
        /// </summary>
        public void Play()
        {
            player.Stop();
            // Load reads the file synchronously, so a missing or invalid file throws here, before
            // Play starts the asynchronous playback.
            player.Load();
            player.Play();
        }

        public void Stop()
        {
            player.Stop();
        }
    }
}
