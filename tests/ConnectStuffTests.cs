/*
 * Drives the Connect Stuff game of the built program through a real terminal, typing answers into
 * Screen and checking what it shows. It covers the first-visit sign-up, turn setup, two-person and
 * AI games, the statistics grid, the player list and the settings. Most tests begin with Open,
 * which picks game 3 and registers a player with symbol T, so later steps can pick that player
 * from the master list as entry 5. AddTurn, Dimensions, Drop and Statistics wrap the keystrokes
 * and screen parsing that several tests repeat. Prompts are matched case-sensitively, so "Menu
 * Choice:" on the game's main menu and "Menu choice:" on its sub-menus are told apart.
 */
using System;
using System.Linq;
using Xunit;

namespace Assignment_1.Tests
{
    public class ConnectStuffTests
    {
        [Fact]
        public void FirstVisitAsksForNameAndSymbolOnce()
        {
            // Built without Open, since the sign-up prompts are what this test checks.
            using (Screen screen = new Screen("connect-first"))
            {
                screen.Answer("Game choice:", "3");
                screen.Answer("What is your name?", "Tom");
                // "TT" is two characters, so the symbol prompt repeats after the error.
                screen.Answer("What symbol do you wish to use?", "TT");
                screen.WaitFor("Symbol must be one character");
                screen.Answer("What symbol do you wish to use?", "T");
                // Option 5 leaves Connect Stuff for the game choice menu, so the next step enters
                // it a second time.
                screen.Answer("Menu Choice:", "5");
                screen.Answer("Game choice:", "3");
                screen.WaitFor("Welcome to Connect Stuff");
                // Text holds only the current screen, read after the welcome shows, so this checks
                // that the second visit does not ask for a name again.
                Assert.DoesNotContain("What is your name?", screen.Text);
                screen.Answer("Menu Choice:", "3");
                // Option 3 opens the player list, which keeps the one player made above.
                screen.WaitFor("1. Tom (T)");
            }
        }

        [Fact]
        public void SettingUpTurnsAddsReplacesDeletesAndQuits()
        {
            using (Screen screen = Open("connect-turns"))
            {
                // Option 1 opens turn setup; its menu numbers shift as turns are added and
                // removed, so each choice below fits this exact sequence.
                screen.Answer("Menu Choice:", "1");
                screen.Answer("Menu choice:", "1");
                screen.Answer("Do you wish to create a new player?", "y");
                screen.Answer("What is your name?", "Ann");
                // R already belongs to Random AI on the master list, so it is refused.
                screen.Answer("What symbol do you wish to use?", "R");
                screen.WaitFor("Symbol is already in use (check master list)");
                screen.Answer("What symbol do you wish to use?", "A");
                screen.WaitFor("1. Player: Ann (A)");

                screen.Answer("Menu choice:", "2");
                screen.Answer("Do you wish to create a new player?", "n");
                // The picker lists the whole master list, where the new player is sixth after the
                // five entries made before it; 5 then picks the player with symbol T.
                Assert.Contains("6. Ann (A)", screen.WaitFor("Which player do you wish to use?"));
                screen.Answer("Which player do you wish to use?", "5");
                screen.WaitFor("2. Player: Tom (T)");

                screen.Answer("Menu choice:", "2");
                screen.Answer("Do you wish to create a new player?", "n");
                screen.Answer("Which player do you wish to use?", "3");
                // After this second use of option 2, turn 1 still shows the new player and turn 2
                // shows Proper AI, master entry 3; the menu, now ending at 6, is read from the
                // same capture.
                string turns = screen.WaitFor("2. AI    : Proper AI (P)");
                Assert.Contains("1. Player: Ann (A)", turns);
                Assert.Contains("6. Quit", turns);

                // Option 3 adds the T player again, now as the third turn.
                AddTurn(screen, "3", "5");
                screen.WaitFor("3. Player: Tom (T)");
                screen.Answer("Menu choice:", "5");
                // Option 5 removes a turn; answering y also drops that player from the master
                // list, which the list check at the end confirms.
                screen.Answer("Which turn do you wish to remove?", "1");
                screen.Answer("Do you wish to remove off the master list as well (including statistics)?", "y");
                // The remaining turns move up: Proper AI to 1 and the T player to 2.
                turns = screen.WaitFor("2. Player: Tom (T)");
                Assert.Contains("1. AI    : Proper AI (P)", turns);

                // With two turns the remove option is 4; answering n keeps the T player on the
                // master list.
                screen.Answer("Menu choice:", "4");
                screen.Answer("Which turn do you wish to remove?", "2");
                screen.Answer("Do you wish to remove off the master list as well (including statistics)?", "n");
                // With one turn left the menu ends at 3. Quit.
                turns = screen.WaitFor("3. Quit");
                Assert.Contains("1. AI    : Proper AI (P)", turns);

                screen.Answer("Menu choice:", "3");
                // Declining keeps the turns; the second try confirms and returns to the main menu.
                screen.Answer("Are you sure you wish to quit? (Your turns will all be deleted)", "n");
                screen.Answer("Menu choice:", "3");
                screen.Answer("Are you sure you wish to quit? (Your turns will all be deleted)", "y");
                screen.Answer("Menu Choice:", "3");
                // The list reached by option 3 of the main menu still holds T, kept by the n
                // answer, and not the player removed with y.
                string list = screen.WaitFor("4. Back");
                Assert.Contains("1. Tom (T)", list);
                Assert.DoesNotContain("Ann", list);
            }
        }

        [Fact]
        public void TwoPeoplePlayToADrawAndToAWinAndTheResultsAreCounted()
        {
            using (Screen screen = Open("connect-people"))
            {
                // Option 4 opens settings, where option 1 sets the connections required; 3 is used
                // so that three pieces in one column win.
                screen.Answer("Menu Choice:", "4");
                screen.Answer("Menu Option:", "1");
                screen.Answer("How many connections are required to win?", "3");
                screen.Answer("Menu Option:", "5");
                screen.Answer("Menu Choice:", "1");
                screen.Answer("Menu choice:", "1");
                screen.Answer("Do you wish to create a new player?", "y");
                screen.Answer("What is your name?", "Ann");
                screen.Answer("What symbol do you wish to use?", "A");
                // The T player joins as the second turn, after the player just made.
                AddTurn(screen, "2", "5");
                // Option 5, with two turns set, starts the game.
                screen.Answer("Menu choice:", "5");
                // Board row r stands on screen row r * 2 + 6 and column c on c * 4 + 6, with a
                // dashed line under each row.
                Drop(screen, "Ann", "1");
                // The first piece lands on bottom board row 5, screen row 5 * 2 + 6 = 16; board
                // column 0 puts it at character 6, and the seven cells span 4 + 7 * 4 + 1 = 33
                // characters.
                string[] lines = screen.WaitFor("Tom: Where do you want to place your piece?").Split('\n');
                Assert.Equal("    | A |   |   |   |   |   |   |", lines[16].Substring(0, 33));
                // The line under row 5 is 7 * 4 + 1 = 29 dashes.
                Assert.Equal(new string('-', 29), lines[17].Trim());
                // Column 2 is board column 1, drawn at character 1 * 4 + 6 = 10.
                Drop(screen, "Tom", "2");
                lines = screen.WaitFor("Ann: Where do you want to place your piece?").Split('\n');
                Assert.Equal("    | A | T |   |   |   |   |   |", lines[16].Substring(0, 33));
                Drop(screen, "Ann", "1");
                Drop(screen, "Tom", "2");
                // This third piece in column 1 makes three in a column, which wins under the
                // setting of 3.
                Drop(screen, "Ann", "1");
                lines = screen.WaitFor("Press any key to continue...").Split('\n');
                Assert.Contains("Congratulations to Ann (A) for winning this game of Connect Stuff", string.Join("\n", lines));
                Assert.Equal(new[] { "| A |   |", "| A | T |", "| A | T |" }, lines.Skip(12).Take(5).Where(x => x.Contains('|')).Select(x => x.Trim().Substring(0, 9)));
                screen.Press("Press any key to continue...");

                // The lines recorded on the 6x7 board must not be looked up on the smaller one.
                screen.Answer("Menu Choice:", "4");
                // A 2x3 board; the connection setting of 3 carries over.
                Dimensions(screen, "2", "3");
                screen.Answer("Menu Option:", "5");
                screen.Answer("Menu Choice:", "1");
                // Option 1 adds master entry 6 and option 2 the T player, and the drops below show
                // entry 6 moving first.
                AddTurn(screen, "1", "6");
                AddTurn(screen, "2", "5");
                screen.Answer("Menu choice:", "5");
                Drop(screen, "Ann", "1");
                Drop(screen, "Tom", "2");
                Drop(screen, "Ann", "3");
                Drop(screen, "Tom", "1");
                Drop(screen, "Ann", "2");
                // The six drops fill the board as A T A under T A T: no row, column or diagonal
                // holds three alike, so the game ends in a draw.
                Drop(screen, "Tom", "3");
                screen.WaitFor("Unfortunately no one won this game. As of such, a draw will be recorded");
                screen.Press("Press any key to continue...");

                screen.Answer("Menu Choice:", "2");
                lines = screen.WaitFor("Press any key to continue...").Split('\n');
                // The first player won the 6x7 game and drew here, so 1 win, 1 draw and 2 games;
                // the T player has the matching loss; Proper AI played nothing.
                Assert.Equal(new[] { "Wins: 1", "Losses: 0", "Draws: 1", "Games Played: 2" }, Statistics(lines, "Ann: (A)"));
                Assert.Equal(new[] { "Wins: 0", "Losses: 1", "Draws: 1", "Games Played: 2" }, Statistics(lines, "Tom: (T)"));
                Assert.Equal(new[] { "Wins: 0", "Losses: 0", "Draws: 0", "Games Played: 0" }, Statistics(lines, "Proper AI: (P)"));
                screen.Press("Press any key to continue...");

                // A board too wide to leave room for the turn list still plays with animations on.
                screen.Answer("Menu Choice:", "4");
                // Height 2 and width 35.
                Dimensions(screen, "2", "35");
                screen.Answer("Menu Option:", "5");
                screen.Answer("Menu Choice:", "1");
                AddTurn(screen, "1", "6");
                AddTurn(screen, "2", "5");
                screen.Answer("Menu choice:", "5");
                // Column 35 is the last column of the wide board.
                Drop(screen, "Ann", "35");
                screen.WaitFor("Tom: Where do you want to place your piece?");
            }
        }

        [Fact]
        public void ProperAiAndRandomAiPlayToTheEnd()
        {
            using (Screen screen = Open("connect-ai"))
            {
                screen.Answer("Menu Choice:", "4");
                // Option 3 turns animations off before the two AIs play each other.
                screen.Answer("Menu Option:", "3");
                screen.Answer("Do you want to have any animations?", "n");
                screen.Answer("Menu Option:", "5");
                screen.Answer("Menu Choice:", "1");
                // Proper AI (entry 3) takes turn 1 and Random AI (entry 1) turn 2, so no human
                // move is needed once the game starts.
                AddTurn(screen, "1", "3");
                AddTurn(screen, "2", "1");
                screen.Answer("Menu choice:", "5");

                // The end screen is kept before it is dismissed, to tell which outcome to check.
                string end = screen.WaitFor("Press any key to continue...");
                screen.Press("Press any key to continue...");
                screen.Answer("Menu Choice:", "2");
                string[] lines = screen.WaitFor("Press any key to continue...").Split('\n');
                // Statistics returns wins, losses, draws and games played in that order, so index
                // 3 is games played.
                string[] proper = Statistics(lines, "Proper AI: (P)");
                string[] random = Statistics(lines, "Random AI: (R)");
                Assert.Equal("Games Played: 1", proper[3]);
                Assert.Equal("Games Played: 1", random[3]);
                // Random AI makes the result vary, so each outcome, a win for either side or a
                // draw, has its own matching counters.
                if (end.Contains("Congratulations to Proper AI (P)"))
                {
                    Assert.Equal(new[] { "Wins: 1", "Losses: 0", "Draws: 0" }, proper.Take(3));
                    Assert.Equal(new[] { "Wins: 0", "Losses: 1", "Draws: 0" }, random.Take(3));
                }
                else if (end.Contains("Congratulations to Random AI (R)"))
                {
                    Assert.Equal(new[] { "Wins: 0", "Losses: 1", "Draws: 0" }, proper.Take(3));
                    Assert.Equal(new[] { "Wins: 1", "Losses: 0", "Draws: 0" }, random.Take(3));
                }
                else
                {
                    Assert.Contains("Unfortunately no one won this game", end);
                    Assert.Equal("Draws: 1", proper[2]);
                    Assert.Equal("Draws: 1", random[2]);
                }
            }
        }

        [Fact]
        public void StatisticsListEveryPlayerInAGrid()
        {
            using (Screen screen = Open("connect-statistics"))
            {
                screen.Answer("Menu Choice:", "2");
                string[] lines = screen.WaitFor("Press any key to continue...").Split('\n');
                Assert.Contains("Statistics:", lines[5]);
                foreach (string player in new[] { "Random AI: (R)", "Random AI 2: (#)", "Proper AI: (P)", "Proper AI 2: ($)", "Tom: (T)" })
                {
                    Assert.Equal(7, Array.FindIndex(lines, x => x.Contains(player)));
                    // No game has been played in this run, so every counter is 0.
                    Assert.Equal(new[] { "Wins: 0", "Losses: 0", "Draws: 0", "Games Played: 0" }, Statistics(lines, player));
                }
                screen.Press("Press any key to continue...");
                screen.WaitFor("Welcome to Connect Stuff");
            }
        }

        [Fact]
        public void EditPlayersListEditsAddsAndDeletes()
        {
            using (Screen screen = Open("connect-edit"))
            {
                // Option 3 of the main menu opens the player list; a player's number edits that
                // player, and the add, remove and back options follow the players, so each moves
                // up one per player.
                screen.Answer("Menu Choice:", "3");
                // With one player, 2 adds.
                screen.Answer("Menu choice:", "2");
                screen.Answer("What is your name?", "Ann");
                // T is the existing player's symbol, so it is refused.
                screen.Answer("What symbol do you wish to use?", "T");
                screen.WaitFor("Symbol is already in use");
                screen.Answer("What symbol do you wish to use?", "A");
                Assert.Contains("5. Back", screen.WaitFor("2. Ann (A)"));
                // With two players the menu runs from 1 to 5, so 6 is out of range.
                screen.Answer("Menu choice:", "6");
                screen.WaitFor("Integer must be between 1 and 5");

                // 1 edits the first player, and keeping its own symbol T is accepted.
                screen.Answer("Menu choice:", "1");
                screen.Answer("What is your name?", "Tim");
                screen.Answer("What symbol do you wish to use?", "T");
                screen.WaitFor("1. Tim (T)");

                // With two players, 4 removes.
                screen.Answer("Menu choice:", "4");
                screen.Answer("Which player do you wish to remove?", "2");
                string list = screen.WaitFor("4. Back");
                Assert.Contains("1. Tim (T)", list);
                Assert.DoesNotContain("Ann", list);
                // Back to one player, 4 is Back.
                screen.Answer("Menu choice:", "4");
                screen.WaitFor("Welcome to Connect Stuff");
            }
        }

        [Fact]
        public void SettingsShapeTheNextGame()
        {
            using (Screen screen = Open("connect-settings"))
            {
                screen.Answer("Menu Choice:", "4");
                screen.Answer("Menu Option:", "1");
                // 8 is above the allowed 3 to 7, so the prompt repeats.
                screen.Answer("How many connections are required to win?", "8");
                screen.WaitFor("Integer must be between 3 and 7");
                screen.Answer("How many connections are required to win?", "5");
                // Height 8 and width 9.
                Dimensions(screen, "8", "9");
                screen.Answer("Menu Option:", "3");
                // Only y or n is accepted.
                screen.Answer("Do you want to have any animations?", "maybe");
                screen.WaitFor("Choice must be y/n");
                screen.Answer("Do you want to have any animations?", "n");
                // Option 4 shows the current settings, then waits for a key.
                screen.Answer("Menu Option:", "4");
                string settings = screen.WaitFor("Dimensions (h.w): 8x9");
                Assert.Contains("Required Length: 5", settings);
                screen.Press("Press any key to continue...");
                screen.Answer("Menu Option:", "5");

                screen.Answer("Menu Choice:", "1");
                // The T player moves first, against Proper AI.
                AddTurn(screen, "1", "5");
                AddTurn(screen, "2", "3");
                screen.Answer("Menu choice:", "5");
                // Column 9 is the last column of the 9-wide board.
                Drop(screen, "Tom", "9");
                string[] lines = screen.WaitFor("| T |").Split('\n');
                Assert.Matches(@"^\s+1\s+2\s+3\s+4\s+5\s+6\s+7\s+8\s+9$", lines[5]);
                // Eight board rows, one per unit of height.
                Assert.Equal(8, lines.Count(x => x.StartsWith("    |")));
                Assert.Equal('T', lines[20][38]);
            }
        }

        // Starts the program and opens Connect Stuff as Tom (T).
        private static Screen Open(string name)
        {
            Screen screen = new Screen(name);
            // Game 3 is Connect Stuff, whose first visit asks for a name and a symbol.
            screen.Answer("Game choice:", "3");
            screen.Answer("What is your name?", "Tom");
            screen.Answer("What symbol do you wish to use?", "T");
            return screen;
        }

        // Adds a turn for a player of the master list.
        private static void AddTurn(Screen screen, string addTurnsChoice, string player)
        {
            screen.Answer("Menu choice:", addTurnsChoice);
            // Answering n skips making a player, so the next prompt picks one from the master list
            // by number.
            screen.Answer("Do you wish to create a new player?", "n");
            screen.Answer("Which player do you wish to use?", player);
        }

        // Sets the board's height and width from the settings menu.
        private static void Dimensions(Screen screen, string height, string width)
        {
            // Option 2 of settings opens the dimensions menu, where 2 sets the height; after the
            // height the settings menu shows again, so it is reopened and 3 sets the width.
            screen.Answer("Menu Option:", "2");
            screen.Answer("Menu Option:", "2");
            screen.Answer("Height:", height);
            screen.Answer("Menu Option:", "2");
            screen.Answer("Menu Option:", "3");
            screen.Answer("Width:", width);
        }

        private static void Drop(Screen screen, string player, string column)
        {
            // The prompt starts with the player's name, so the drop waits until it is that
            // player's turn.
            screen.Answer(player + ": Where do you want to place your piece?", column);
        }

        // The four counters under a player's name on the statistics screen.
        private static string[] Statistics(string[] lines, string player)
        {
            // The first line naming the player heads its grid cell, and the character where the
            // name starts marks the cell's column.
            int row = Array.FindIndex(lines, x => x.Contains(player));
            int column = lines[row].IndexOf(player);
            // Each of the four following lines is padded to 200 characters so Substring never runs
            // past a short line, then cut 20 characters wide from that column and trimmed, giving
            // for example "Games Played: 2".
            return lines.Skip(row + 1).Take(4).Select(x => x.PadRight(200).Substring(column, 20).Trim()).ToArray();
        }
    }
}
