// Stand-in for the Xbox 360 controller on machines that have none: where no real controller is
// connected, pads One and Two read the keyboard, one key set each, and are connected; pads Three
// and Four stay MonoGame's. Inside the game's namespace this class is found before MonoGame's
// GamePad, so the game's GamePad.GetState calls reach it.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace PuzzXXI
{
    static class GamePad
    {
        /// <summary>
        /// Per pad, the buttons in the order of their keys.
        /// </summary>
        static Buttons[] buttons = { Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight,
            Buttons.A, Buttons.B, Buttons.X, Buttons.LeftShoulder, Buttons.RightShoulder, Buttons.Start };

        /// <summary>
        /// Pad One: arrows, Z, X, C, Q, W, Enter. Pad Two: I, K, J, L, 1, 2, 3, 4, 5, Space.
        /// </summary>
        static Keys[][] keys = {
            new Keys[] { Keys.Up, Keys.Down, Keys.Left, Keys.Right, Keys.Z, Keys.X, Keys.C, Keys.Q, Keys.W, Keys.Enter },
            new Keys[] { Keys.I, Keys.K, Keys.J, Keys.L, Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.Space } };

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            GamePadState real = Microsoft.Xna.Framework.Input.GamePad.GetState(playerIndex);
            if (real.IsConnected || (int)playerIndex >= keys.Length)
                return real;
            KeyboardState keyboard = Keyboard.GetState();
            Buttons pressed = 0;
            for (int i = 0; i < buttons.Length; i++)
            {
                if (keyboard.IsKeyDown(keys[(int)playerIndex][i]))
                    pressed |= buttons[i];
            }
            return new GamePadState(Vector2.Zero, Vector2.Zero, 0f, 0f, pressed);
        }

        public static void SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            Microsoft.Xna.Framework.Input.GamePad.SetVibration(playerIndex, leftMotor, rightMotor);
        }
    }
}
