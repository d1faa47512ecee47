using Microsoft.Xna.Framework;
using System;

namespace PuzzXXI
{
    /// <summary>
    /// Class to hold the particle.
    /// </summary>
    public class Particle
    {
        /// <summary>
        /// Position of the particle.
        /// </summary>
        public Vector2 Position;
        /// <summary>
        /// Velocity of the particle.
        /// </summary>
        public Vector2 Velocity;
        /// <summary>
        /// Acceleration of the particle.
        /// </summary>
        public Vector2 Acceleration;
        /// <summary>
        /// Lifetime of the particle.
        /// </summary>
        private float lifetime;
        /// <summary>
        /// Current time of the particle.
        /// </summary>
        private float timeSinceStart;
        /// <summary>
        /// The scale of the particle.
        /// </summary>
        private float scale;
        /// <summary>
        /// Current rotation of the particle.
        /// </summary>
        private float rotation;
        /// <summary>
        /// Speed of the rotation of the particle.
        /// </summary>
        private float rotationSpeed;

        /// <summary>
        /// Gets or sets the life time of the particle.
        /// </summary>
        public float Lifetime
        {
            get
            {
                return lifetime;
            }
            set
            {
                lifetime = value;
            }
        }

        /// <summary>
        /// Gets or sets the current time of the particle.
        /// </summary>
        public float TimeSinceStart
        {
            get
            {
                return timeSinceStart;
            }
            set
            {
                timeSinceStart = value;
            }
        }

        /// <summary>
        /// Gets or sets the scale of the particle.
        /// </summary>
        public float Scale
        {
            get
            {
                return scale;
            }
            set
            {
                scale = value;
            }
        }

        /// <summary>
        /// Gets or sets the rotation of the particle.
        /// </summary>
        public float Rotation
        {
            get
            {
                return rotation;
            }
            set
            {
                rotation = value;
            }
        }

        /// <summary>
        /// Gets or sets the rotation speed of the particle.
        /// </summary>
        public float RotationSpeed
        {
            get
            {
                return rotationSpeed;
            }
            set
            {
                rotationSpeed = value;
            }
        }
        /// <summary>
        ///  Gets if this particle is active or not.
        /// </summary>
        public bool Active
        {
            get
            {
                // Active means time is left; a lifetime of zero or less makes the particle
                // inactive from the start.
                return TimeSinceStart < Lifetime;
            }
        }

        /// <summary>
        /// Inicializamos la particula.
        /// </summary>
        /// <param name="position">Posición de la particula.</param>
        /// <param name="velocity">Velocidad de la particula.</param>
        /// <param name="acceleration">Aceleración de la particula.</param>
        /// <param name="lifetime">Tiempo de vida.</param>
        /// <param name="scale">Escala de la particula</param>
        /// <param name="rotationSpeed">Velocidad de rotación de la particula</param>
        public void Initialize(Vector2 position, Vector2 velocity, Vector2 acceleration, float lifetime, float scale, float rotationSpeed)
        {
            Position = position;
            Velocity = velocity;
            Acceleration = acceleration;
            Lifetime = lifetime;
            Scale = scale;
            RotationSpeed = rotationSpeed;
            TimeSinceStart = 0.0f;
            // Each particle starts with a random angle between 0 and 2π radians, so particles made
            // with the same arguments still differ.
            Rotation = Game1.RandomBetween(0.0f, (float)Math.PI * 2.0f);
        }

        /// <summary>
        /// Updateamos la particula.
        /// </summary>
        /// <param name="dt">El delta time.</param>
        public void Update(float dt)
        {
            // Speed is updated before position, so this step's acceleration already counts in this
            // step's movement.
            Velocity += Acceleration * dt;
            Position += Velocity * dt;
            Rotation += RotationSpeed * dt;
            TimeSinceStart += dt;
        }
    }
}
