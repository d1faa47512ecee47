/*
 * Sets the shared particle base up for smoke: 30 to 50 non-accelerating particles per effect at 20
 * to 60 initial speed, each living 0.5 to 2.5 s, scaled 0.5 to 1.2 and spinning between -π/4 and
 * π/4, drawn with non-premultiplied alpha blending.
 */
namespace PuzzXXI
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class SmokeParticleSystem : ParticleSystem
    {
        public SmokeParticleSystem(Game1 game, int howManyEffects)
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

            // Places the system in the alpha-blended draw slot to match its blend mode.
            DrawOrder = AlphaBlendDrawOrder;
        }
    }
}
