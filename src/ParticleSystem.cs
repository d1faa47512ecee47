using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PuzzXXI
{
    /// <summary>
    /// A DrawableGameComponent that can be told to create explosions at a location.
    /// Responsible for maintaining, updating, and drawing the particles for as
    /// long as they exist.
    /// </summary>
    /// <remarks>
    /// Note: it may be worth noting that the ParticleSystem doesn't add itself
    /// to the Game's list of components. You can add the ParticleSystem to the
    /// game either in the constructor or in the LoadContent function, or you can
    /// call LoadContent() and keep track of it yourself as a stand-alone
    /// GameComponent.
    /// </remarks>
    public abstract class ParticleSystem : DrawableGameComponent
    {
        #region "Private members"

        /// <summary>
        /// Typed as Game1 for its SpriteBatch and Content.
        /// </summary>
        Game1 game;

        // Texture object used when drawing the particle.
        Texture2D texture;

        // Position of the texture's center relative to the particle's center.
        Vector2 origin;

        /// <summary>
        /// The pool holds howManyEffects * maxNumParticles particles, enough for that many bursts
        /// at full size. For example, 3 and 20 give 60.
        /// </summary>
        int howManyEffects;

        // Arrays of particles, particle vertices
        Particle[] particles;

        // To avoid additional work allocating particles and growing these lists,
        // ParticleSystem keeps track of all the free particles it currently has.
        // When we're asked to AddParticles, we just pick free one off the list
        // and initialize it, putting it at the end of the used particles list.
        Queue<Particle> freeParticles;

        #endregion

        #region "Public properties"

        // These are the public properties for getting and setting material
        // properties. For example, someone might use this class to build a fire
        // effect. They could create a texture with a round blob of orange and red,
        // and then set the MinNumParticles and MaxNumParticles properties to
        // control how thick the fire is. MinScale and MaxScale could be used to
        // make some fat sparks and some small sparks, and so on.

        // Controls how many particles are created when AddParticles is
        // called. A few are always created, and then between MinNumParticles
        // and MaxNumParticles are also created. Typical values: 10-20
        protected int minNumParticles;
        protected int maxNumParticles;
        // Name of the texture to load as this particle system's texture.
        // All particles use this texture.	
        protected string textureFilename;
        // Controls how fast particles are when created. Each particle's
        // velocity is a random direction times a random speed between
        // MinInitialSpeed and MaxInitialSpeed. Typical values: 70-100
        protected float minInitialSpeed;
        protected float maxInitialSpeed;
        // Controls how much acceleration is applied to each particle when
        // created. Acceleration is in the same random direction used for
        // velocity. Typical values: 0
        protected float minAcceleration;
        protected float maxAcceleration;
        // Controls the range of possible rotation speeds for particles when
        // each particle is initially created. A random number between Min and Max
        // is chosen, and a random direction (clockwise or counter-clockwise) is
        // applied to it to get that particle's rotation speed.
        // Typical values: 1-2
        protected float minRotationSpeed;
        protected float maxRotationSpeed;
        // Controls the range of time values, in seconds, for how long each
        // particle lives after it is created before it is killed.
        // Typical values: 0.35-0.85
        protected float minLifetime;
        protected float maxLifetime;
        // Controls the range of scale values applied to particles when each
        // particle is initially created. Typical values: 0.5-1.0
        protected float minScale;
        protected float maxScale;

        protected BlendState spriteBlendMode;

        #endregion

        #region "Constructor and overrides to DrawableGameComponent"
        protected ParticleSystem(Game1 game, int howManyEffects)
            : base(game)
        {
            this.game = game;
            this.howManyEffects = howManyEffects;
        }

        /// <summary>
        /// Sets the particle system's constants and prepares it for
        /// simulation by setting up the free particles queue.
        /// </summary>
        public override void Initialize()
        {
            // Call our virtual method to let a subclass setup constants that
            // describe how our particle behaves.
            InitializeConstants();

            // Create all particles we'll ever need, all at once, and add them to
            // the free particles list.
            particles = new Particle[howManyEffects * maxNumParticles];
            // maxNumParticles is read here, so InitializeConstants must run first, as it does
            // above.
            freeParticles = new Queue<Particle>(howManyEffects * maxNumParticles);
            for (int i = 0; i < particles.Length; ++i)
            {
                particles[i] = new Particle();
                freeParticles.Enqueue(particles[i]);
            }
           
            base.Initialize();
        }


        /// <summary>
        /// LoadContent is called when the game and its components need their content
        /// loaded. All this method does in ParticleSystem is load the texture.
        /// </summary>
        protected override void LoadContent()
        {
            // Ensure that textureFilename was set in InitializeConstants.
            if (string.IsNullOrEmpty(textureFilename))
            {
                string message = "textureFilename wasn't set properly, so the " +
                    "particle system doesn't know what texture to load. " +
                    "Make sure your particle system's InitializeConstants " +
                    "function properly sets textureFilename.";
                throw new InvalidOperationException(message);
            }

            // Load the texture for our particle. All the particles in the particle
            // system use the same texture, so we just load one texture for the
            // whole thing.
            texture = game.Content.Load<Texture2D>(textureFilename);

            // Setup the origin for the particle. All particles use the same origin
            // for the sake of simplicity--this origin is at the visual center of
            // texture.
            origin.X = texture.Width / 2;
            // Integer division: a 33-pixel-wide texture gives an origin x of 16.
            origin.Y = texture.Height / 2;

            base.LoadContent();
        }


        #endregion

        #region "Public methods"


        /// <summary>
        /// Adds new particles to the particle system. Particle properties are
        /// controlled by this component instance's public properties. How many
        /// particles it creates is determined by the MinNumParticles and
        /// MaxNumParticles properties.
        /// </summary>
        /// <param name="where">where to put these particles</param>
        public void AddParticles(Vector2 where)
        {
            // mulParticle scales the count but not the pool. With mulParticle 2, up to twice
            // maxNumParticles can be asked for.
            int numParticles = Game1.Random.Next(minNumParticles *mulParticle,
                maxNumParticles *mulParticle);

            // When the pool runs out, the rest of the burst is dropped without an error.
            for (int i = 0; (i < numParticles) && (freeParticles.Count > 0); ++i)
            {
                // Grab a particle from the freeParticles queue handle it instead of deleting it.
                Particle particle = freeParticles.Dequeue();
                InitializeParticle(particle, where);
            }
        }
        #endregion

        #region "Internal methods"
        /// <summary>
        /// Initializes a particle using the particle system's public members for
        /// data. An initial direction, speed, and acceleration are chosen. The
        /// initial direction can optionally be modified by a subclass by
        /// overriding the PickRandomDirection function.
        /// </summary>
        protected virtual void InitializeParticle(Particle p, Vector2 where)
        {
            // Pick a direction for the particle to travel in.
            Vector2 direction = PickRandomDirection();

            // Pick random values for the other variables from within the ranges
            // selected by the subclass.
            float velocity =
                Game1.RandomBetween(minInitialSpeed, maxInitialSpeed);
            float acceleration =
                Game1.RandomBetween(minAcceleration, maxAcceleration);
            float lifetime =
                Game1.RandomBetween(minLifetime, maxLifetime);
            float scale =
                Game1.RandomBetween(minScale*mulParticle, maxScale *mulParticle);
            float rotationSpeed =
                Game1.RandomBetween(minRotationSpeed, maxRotationSpeed);

            // Then initialize it with those random values.
            p.Initialize(where, velocity * direction, acceleration * direction,
                lifetime, scale, rotationSpeed);
        }

        /// <summary>
        /// Pick a random direction for a particle to travel in. This function has
        /// some simple default behavior--any direction on the unit circle is
        /// chosen with uniform probability. A subclass can override this function
        /// to produce more complex effects. For example, a subclass might choose
        /// to emit particles primarily upwards and to the sides to create a smoke
        /// effect, or it might bias its choices towards the direction the emitter
        /// is facing.
        /// </summary>
        /// <returns></returns>
        protected virtual Vector2 PickRandomDirection()
        {
            // Pick a random direction in a circle for the particle to travel in.
          
                float angle = Game1.RandomBetween(0.0f, (float)Math.PI * 2);
            // Unit length, so the velocity's magnitude equals the speed picked in
            // InitializeParticle.
            return new Vector2((float)Math.Cos(angle),
                (float)Math.Sin(angle));
        }
        #endregion

        #region "Abstract"
        // Derived classes override this function to set the constant fields on
        // a ParticleSystem instance, like what file to load the particle texture
        // from and how the motion of particles should be simulated.
        protected abstract void InitializeConstants();
        #endregion

        #region "Public override"
        /// <summary>
        /// This overloaded Update works through the list of active particles,
        /// calling each particle's Update function to update its position, etc.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            float elapsedTimeInSeconds = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Update each active particle by calling their update
            foreach (Particle particle in particles)
            {
                if (particle.Active)
                {
                    particle.Update(elapsedTimeInSeconds);

                    // If the update call ended up making the particle inactive,
                    // move it back to the free list
                    if (!particle.Active)
                    {
                        // Re-queued only in the update where it changes from active to inactive,
                        // so a particle is not queued twice for one life.
                        freeParticles.Enqueue(particle);
                    }
                }
            }
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // Opens and closes its own batch, so Draw must not run inside another SpriteBatch
            // Begin/End.
            game.SpriteBatch.Begin(SpriteSortMode.Deferred, spriteBlendMode);

            float normalizedLifetime;
            float alpha;
            Color color;
            float scale;
            foreach (Particle particle in particles)
            {
                if (particle.Active)
                {
                    normalizedLifetime = 
                        particle.TimeSinceStart / particle.Lifetime;

                    // 4t(1-t): invisible at birth and death, fully opaque halfway. At t = 0.25,
                    // alpha is 0.75.
                    alpha = 4 * normalizedLifetime * (1 - normalizedLifetime);

                    color = new Color(new Vector4(1, 1, 1, alpha));

                    // Grows from 75% to 100% of the particle's scale over its life.
                    scale = particle.Scale * (.75f + .25f * normalizedLifetime);

                    game.SpriteBatch.Draw(texture, particle.Position,
                        null, color, particle.Rotation, origin, scale,
                        SpriteEffects.None, 0.0f);
                }
            }
            game.SpriteBatch.End();
            base.Draw(gameTime);
        }
        #endregion

        public const int AlphaBlendDrawOrder = 100;
        /// <summary>
        /// Additive systems draw after alpha-blended ones (200 versus 100).
        /// </summary>
        public const int AdditiveDrawOrder = AlphaBlendDrawOrder*2;

        public int FreeParticleCount { get { return freeParticles.Count; } }

        /// <summary>
        /// Set before AddParticles. It multiplies both the particle count and the scale range.
        /// </summary>
        public int MulParticle
        {
            set { mulParticle = value; }
        }

        int mulParticle = 1;

    }
}
