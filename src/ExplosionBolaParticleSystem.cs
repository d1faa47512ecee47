namespace PuzzXXI
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// Explosion burst for the bomb ball; only the constants differ from the base ParticleSystem,
    /// which reads them to spawn and animate particles.
    /// </summary>
    public class ExplosionBolaParticleSystem : ParticleSystem
    {
        public ExplosionBolaParticleSystem(Game1 game, int howManyEffects)
            : base(game, howManyEffects)
        {
        }

        protected override void InitializeConstants()
        {
            textureFilename = "explosion";

            // A wide speed range spreads the burst from the centre outwards.
            minInitialSpeed = 40;
            maxInitialSpeed = 500;

            minAcceleration = 0;
            maxAcceleration = 0;

            minLifetime = .5f;
            maxLifetime = 1.0f;

            minScale = .3f;
            maxScale = 1.0f;

            minNumParticles = 20;
            maxNumParticles = 25;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            // additive blending is very good at creating fire effects.
            spriteBlendMode = BlendState.Additive;

            DrawOrder = AdditiveDrawOrder;
        }
    }
}
