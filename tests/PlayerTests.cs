using Xunit;

namespace PuzzXXI.Tests
{
    public class PlayerTests
    {
        /// <summary>
        /// A 3x3 board numbered row by row, with the empty slot bottom-right, as Inicialize leaves it.
        /// </summary>
        static Player Board()
        {
            Player player = new Player(1280, 720);
            player.puzz = new Player.Puzz[3, 3];
            for (int y = 0; y < 3; y++)
                for (int x = 0; x < 3; x++)
                {
                    player.puzz[x, y].num = y * 3 + x + 1;
                    player.puzz[x, y].positionX = x * 160;
                    player.puzz[x, y].positionY = y * 160;
                }
            player.puzzBlack.x = 2;
            player.puzzBlack.y = 2;
            return player;
        }

        [Fact]
        public void SlidingTheTileAboveTheBlankMovesItDownAndTheBlankUp()
        {
            Player player = Board();
            // What update does for the D-pad's down: the tile above the slot is picked.
            player.movePuzz.y--;
            player.puzz[2, 1].oldPositionX = player.puzz[2, 1].positionX;
            player.puzz[2, 1].oldPositionY = player.puzz[2, 1].positionY;
            player.slide = true;

            int frames = 0;
            while (player.slide && frames++ < 1000)
                player.slide = player.SlidePuzz();

            Assert.Equal(160, frames);
            Assert.Equal(6, player.puzz[2, 2].num);
            Assert.Equal(9, player.puzz[2, 1].num);
            Assert.Equal(2, player.puzzBlack.x);
            Assert.Equal(1, player.puzzBlack.y);
            Assert.Equal(160, player.puzz[2, 1].positionY);
        }
    }
}
