using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Assignment_1.Tests
{
    /// <summary>
    /// Runs the built program under mono in a detached tmux session of 160x50 on a socket of its
    /// own, so that a test types into a real terminal and reads what it shows.
    /// </summary>
    internal sealed class Screen : IDisposable
    {
        private readonly string socket;

        public Screen(string name)
        {
            socket = "assignment1-" + name + "-" + Process.GetCurrentProcess().Id;
            string program = typeof(Player).Assembly.Location;
            // The pane stays after the program ends, so its last screen can still be read.
            Tmux("-f", "/dev/null", "new-session", "-d", "-x", "160", "-y", "50", "mono '" + program + "'", ";", "set-option", "-g", "remain-on-exit", "on");
        }

        public string Text
        {
            get
            {
                return Tmux("capture-pane", "-p");
            }
        }

        public bool Ended
        {
            get
            {
                return Tmux("display-message", "-p", "#{pane_dead}").Trim() == "1";
            }
        }

        // Waits until the text stands on the screen, and returns the screen.
        public string WaitFor(string text)
        {
            return WaitUntil(x => x.Contains(text), "\"" + text + "\" never showed");
        }

        public void WaitForEnd()
        {
            WaitUntil(x => Ended, "The program did not end");
        }

        // Waits until a line ends with the prompt, which is then still unanswered, and the cursor
        // shows, as WriteTo hides it while it writes; then types the line and Enter.
        public void Answer(string prompt, string line)
        {
            Send(prompt, line, true, false);
        }

        // The same for a prompt that reads one key. A slow-written prompt drains a key pressed as
        // its last letter shows, so the key is pressed again while the screen stays the same.
        public void Press(string prompt, string key = "x")
        {
            Send(prompt, key, false, true);
        }

        private void Send(string prompt, string keys, bool enter, bool again)
        {
            string before = WaitUntil(x => x.Split('\n').Any(a => a.TrimEnd().EndsWith(prompt.TrimEnd())) && Tmux("display-message", "-p", "#{cursor_flag}").Trim() == "1", "No line ended with \"" + prompt + "\"");
            for (int tries = 0; tries < 5 && (tries == 0 || again); tries++)
            {
                Tmux("send-keys", "-l", keys);
                if (enter)
                {
                    Tmux("send-keys", "Enter");
                }
                // A screen that the program redraws the same shows no change, so this wait
                // ends after two seconds without failing.
                Stopwatch stopwatch = Stopwatch.StartNew();
                while (Text == before && !Ended && stopwatch.Elapsed.TotalSeconds < 2)
                {
                    Thread.Sleep(50);
                }
                if (Text != before || Ended)
                {
                    return;
                }
            }
        }

        private string WaitUntil(Func<string, bool> condition, string failure)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            while (true)
            {
                bool ended = Ended;
                string screen = Text;
                if (condition(screen))
                {
                    return screen;
                }
                if (ended || stopwatch.Elapsed.TotalSeconds > 90)
                {
                    throw new TimeoutException(failure + ". The screen was:\n" + screen);
                }
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            Tmux("kill-server");
        }

        private string Tmux(params string[] arguments)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("tmux", "-L " + socket + " " + string.Join(" ", arguments.Select(x => "\"" + x + "\"")));
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            using (Process process = Process.Start(startInfo))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
