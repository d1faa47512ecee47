using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PuzzXXI
{
    /// <summary>
    /// Background thread that runs while Game1 loads content, from Start until backgroundThreadExit
    /// is set. It never touches the device: MonoGame allows device calls on the game's thread
    /// only.
    /// </summary>
    class Loading
    {
        public GraphicsDevice device;
        public Thread backgroundThread;
        public EventWaitHandle backgroundThreadExit;
        public GameTime loadStartTime;

        /// <summary>
        /// Creates the unstarted thread and its event the first time; a thread already made, or
        /// running, is left alone.
        /// </summary>
        public void load(ContentManager content)
        {
            if (backgroundThread == null)
                newThread();
        }

        /// <summary>
        /// A fresh unstarted thread, with its event reset.
        /// </summary>
        public void newThread()
        {
            if (backgroundThreadExit == null)
                backgroundThreadExit = new ManualResetEvent(false);
            backgroundThreadExit.Reset();
            backgroundThread = new Thread(waitLoad);
            backgroundThread.IsBackground = true;
        }

        void waitLoad()
        {
            backgroundThreadExit.WaitOne();
        }
    }
}
