/*
 * Identical smoke settings to SmokeParticleSystem, in a separate class: 30 to 50 particles of the
 * smoke texture, 20 to 60 speed, no acceleration, 0.5 to 2.5 s lifetime, 0.5 to 1.2 scale, ±π/4
 * rotation speed, using non-premultiplied blending and the alpha-blend draw order.
 */
namespace PuzzXXI
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;


    class SmokeParticlesSystemPlayer2 : ParticleSystem
    {
        public SmokeParticlesSystemPlayer2(Game1 game, int howManyEffects)
            : base(game, howManyEffects)
        {
        }

        protected override void InitializeConstants()
        {
            textureFilename = "smoke";

            minInitialSpeed = 20;
            maxInitialSpeed = 60;

            minAcceleration = 0.0f;
            maxAcceleration = 0.0f;

            minLifetime = 0.5f;
            maxLifetime = 2.5f;

            minScale = 0.5f;
            maxScale = 1.2f;

            minNumParticles = 30;
            maxNumParticles = 50;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            // additive blending is very good at creating fire effects,
            // but for smoke we'll use alpha blending.
            spriteBlendMode = BlendState.NonPremultiplied;

            DrawOrder = AlphaBlendDrawOrder;
        }
    }
}
