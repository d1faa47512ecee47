using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PuzzXXI
{
    /// <summary>
    /// A texture, or a part of it, drawn on the 1280x720 screen. render only queues the draw with
    /// that call's position, scale and colour; DrawSprites draws the queue in call order and
    /// empties it, so one sprite can be rendered several times a frame.
    /// </summary>
    public class Sprite
    {
        /// <summary>
        /// One queued draw.
        /// </summary>
        struct DrawCall
        {
            public Texture2D texture;
            public Rectangle? source;
            public Rectangle destination;
            public Vector2 position;
            public float scale;
            public Color tint;
            public BlendState blend;
            public bool toRectangle, correct;
        }

        /// <summary>
        /// Set by Game1.Initialize; sprites are built before it is set.
        /// </summary>
        public static GraphicsDevice device;

        static List<DrawCall> queue = new List<DrawCall>();
        static SpriteBatch spriteBatch;

        Texture2D texture;
        Rectangle? source;

        /// <summary>
        /// Scales the sprite from the 1280x720 screen to the back buffer; callers that draw at
        /// back-buffer pixels set it false.
        /// </summary>
        public bool correct_720i = true;

        public Sprite(Texture2D texture)
            : this(texture, null)
        {
        }

        /// <summary>
        /// A null source is the whole texture.
        /// </summary>
        public Sprite(Texture2D texture, Rectangle? source)
        {
            this.texture = texture;
            this.source = source;
        }

        public void render()
        {
            render(0, 0);
        }

        public void render(int x, int y)
        {
            render(x, y, 1f);
        }

        public void render(int x, int y, float scale)
        {
            queueDraw(new Vector2(x, y), scale, Color.White, BlendState.NonPremultiplied);
        }

        public void render(int x, int y, Color tint)
        {
            queueDraw(new Vector2(x, y), 1f, tint, BlendState.NonPremultiplied);
        }

        public void render(Vector2 position, BlendState blend)
        {
            queueDraw(position, 1f, Color.White, blend);
        }

        public void render(Rectangle destination)
        {
            DrawCall call = newCall(Color.White, BlendState.NonPremultiplied);
            call.destination = destination;
            call.toRectangle = true;
            queue.Add(call);
        }

        void queueDraw(Vector2 position, float scale, Color tint, BlendState blend)
        {
            DrawCall call = newCall(tint, blend);
            call.position = position;
            call.scale = scale;
            queue.Add(call);
        }

        DrawCall newCall(Color tint, BlendState blend)
        {
            DrawCall call = new DrawCall();
            call.texture = texture;
            call.source = source;
            call.tint = tint;
            call.blend = blend;
            call.correct = correct_720i;
            return call;
        }

        public static void DrawSprites(int width, int height)
        {
            DrawSprites(width, height, null, false);
        }

        /// <summary>
        /// Draws the queue through fx when active, opening a new batch wherever the blend changes,
        /// and empties it. No batch stays open.
        /// </summary>
        public static void DrawSprites(int width, int height, Effect fx, bool active)
        {
            if (spriteBatch == null || spriteBatch.GraphicsDevice != device)
                spriteBatch = new SpriteBatch(device);
            Vector2 factor = new Vector2((float)device.PresentationParameters.BackBufferWidth / width,
                (float)device.PresentationParameters.BackBufferHeight / height);
            BlendState open = null;
            foreach (DrawCall call in queue)
            {
                // An empty part of a texture draws nothing.
                if (call.source.HasValue && (call.source.Value.Width <= 0 || call.source.Value.Height <= 0))
                    continue;
                if (call.blend != open)
                {
                    if (open != null)
                        spriteBatch.End();
                    open = call.blend;
                    spriteBatch.Begin(SpriteSortMode.Deferred, open, null, null, null, active ? fx : null);
                }
                Vector2 scale = call.correct ? factor : Vector2.One;
                if (call.toRectangle)
                    spriteBatch.Draw(call.texture, new Rectangle((int)(call.destination.X * scale.X), (int)(call.destination.Y * scale.Y),
                        (int)(call.destination.Width * scale.X), (int)(call.destination.Height * scale.Y)), call.source, call.tint);
                else
                    spriteBatch.Draw(call.texture, call.position * scale, call.source, call.tint, 0f, Vector2.Zero,
                        call.scale * scale, SpriteEffects.None, 0f);
            }
            if (open != null)
                spriteBatch.End();
            queue.Clear();
        }
    }
}
