/*
 * Checks the top menu through Screen: an out-of-range choice is refused, game 1 opens and its
 * option 5 returns, and game 4 ends the program.
 */
using Xunit;

namespace Assignment_1.Tests
{
    public class MainMenuTests
    {
        [Fact]
        public void OpensAGameComesBackAndQuits()
        {
            using (Screen screen = new Screen("menu"))
            {
                screen.Answer("Game choice:", "7");
                screen.WaitFor("Integer must be between 1 and 4");
                screen.Answer("Game choice:", "1");
                screen.WaitFor("Welcome to Multi-Cup Monty");
                screen.Answer("Menu Choice:", "5");
                screen.WaitFor("3. Connect Stuff");
                screen.Answer("Game choice:", "4");
                screen.WaitForEnd();
            }
        }
    }
}
