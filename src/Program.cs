/*
 * Starts the game by creating a Game1, running it, and disposing it when Run returns.
 */
namespace Prototipo_1_Ludum_26
{
    static class Program
    {
        static void Main()
        {
            using (Game1 game = new Game1())
                game.Run();
        }
    }
}
