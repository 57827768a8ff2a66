/*
 * Starts a Chrome build from the "Chrome Canary x86" subfolder next to this executable and
 * forwards its own command-line arguments after re-quoting each one. Main builds the forwarded
 * text, using QuoteIfNeeded and Quote, and appends it to the contents of Profile.txt. If
 * Profile.txt is missing, Form1 is shown first, and the launch happens only after it closes. When
 * the combined text holds a --user-data-dir= option, its value is rewritten to sit under the
 * startup folder. A localized warning is shown instead if Chrome.exe is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace Chrome_Canary_x86_Launcher
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The culture is read only to choose the language of the missing-Chrome warning.
            CultureInfo ci = CultureInfo.CurrentUICulture;
            String thisDir = Application.StartupPath;

            if (File.Exists(thisDir + @"\Chrome Canary x86\Chrome.exe"))
            {
                StringBuilder stChromeCmd = new StringBuilder();
                // Element 0 is this launcher's own path, so the loop starts at 1.
                String[] args = Environment.GetCommandLineArgs();
                for (int i = 1; i < args.Length; i++)
                {
                    if (args[i].Contains("="))
                    {
                        // The checks run in order, so an argument containing both "=" and "LinkID"
                        // is never split, and any other argument with "=" and "http" is quoted
                        // whole.
                        if (args[i].Contains("LinkID"))
                            stChromeCmd.Append(" " + QuoteIfNeeded(args[i]));
                        else if (args[i].Contains("http"))
                            stChromeCmd.Append(" " + Quote(args[i]));
                        else
                        {
                            // Splitting with a count of 2 cuts only at the first "=", so --x=a=b
                            // gives the name --x and the value "a=b".
                            String[] onePara = args[i].Split(new char[] { '=' }, 2);
                            stChromeCmd.Append(" " + QuoteIfNeeded(onePara[0]) + "=" + Quote(onePara[1]));
                        }
                    }
                    else
                    {
                        if (args[i].Contains(".pdf"))
                            stChromeCmd.Append(" " + Quote(args[i]));
                        else
                            stChromeCmd.Append(" " + QuoteIfNeeded(args[i]));
                    }
                }

                // Application.Run blocks until Form1 closes, and only then is Profile.txt read and
                // Chrome started.
                if (File.Exists(thisDir + @"\Chrome Canary x86\Profile.txt") == false)
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new Form1());

                    // Forwarded arguments each start with a space, so they follow the saved
                    // profile text directly.
                    string str = File.ReadAllText(thisDir + @"\Chrome Canary x86\Profile.txt") + stChromeCmd;

                    // CHANGE FOR RELATIVE PROFILE
                    // Only when the string contains the word profile
                    if (str.Contains("--user-data-dir="))
                    {
                        // Parse string in the two phrases around the user-data-dir option
                        string[] strList = str.Split(new string[] { "--user-data-dir=" }, 2, StringSplitOptions.None);
                        // Build the first phrase as the block of string was (user-data-dir) 
                        string newstr1 = strList[0] + "--user-data-dir=\"" + thisDir + "\\" + strList[1].Remove(0, 1);
                        // Execute  
                        Process.Start(thisDir + @"\Chrome Canary x86\Chrome.exe", newstr1);
                    }

                    else
                    {
                        // if there is no word profile, simply continue executing as usual
                        Process.Start(thisDir + @"\Chrome Canary x86\Chrome.exe", str);
                    }

                 }
                else
                {
                    // CHANGE FOR RELATIVE PROFILE
                    // Read file into a string
                    string str = File.ReadAllText(thisDir + @"\Chrome Canary x86\Profile.txt") + stChromeCmd;
                    // Only when the string contains the word profile
                    if (str.Contains("--user-data-dir="))
                    {
                        // Parse string in the two phrases around the user-data-dir option
                        string[] strList = str.Split(new string[] { "--user-data-dir=" }, 2, StringSplitOptions.None);
                        // Build the first phrase as the block of string was (user-data-dir) 
                        string newstr1 = strList[0] + "--user-data-dir=\"" + thisDir + "\\" + strList[1].Remove(0, 1);
                        // Execute  
                        Process.Start(thisDir + @"\Chrome Canary x86\Chrome.exe", newstr1);
                    }
                    else
                    {
                        Process.Start(thisDir + @"\Chrome Canary x86\Chrome.exe", str);
                    }
                }
            }
            else
            {
                // German and Russian UI cultures get their own text, and every other culture gets
                // English.
                if (ci.TwoLetterISOLanguageName == "de")
                    MessageBox.Show("Chrome ist nicht installiert", "Chrome Launcher", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else if (ci.TwoLetterISOLanguageName == "ru")
                    MessageBox.Show("Google Chrome Portable не найден", "Chrome Launcher", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Chrome is not installed", "Chrome Launcher", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Quoting is added only for a space, tab or double quote, so an argument such as
        /// --incognito passes through unchanged.
        /// </summary>
        private static string QuoteIfNeeded(string arg)
        {
            return arg.IndexOfAny(new char[] { ' ', '\t', '"' }) >= 0 ? Quote(arg) : arg;
        }

        /// <summary>
        /// Backslashes are doubled only where they come before a double quote or the closing quote,
        /// which is how Windows splits a command line.
        /// </summary>
        private static string Quote(string arg)
        {
            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in arg)
            {
                if (c == '\\')
                {
                    // Backslashes are counted instead of written, because how many to emit depends
                    // on the next character.
                    backslashes++;
                    continue;
                }
                // Before a quote, the pending backslashes are doubled and one more escapes the
                // quote, so a\"b becomes "a\\\"b".
                if (c == '"')
                    sb.Append('\\', backslashes * 2 + 1);
                else
                    sb.Append('\\', backslashes);
                sb.Append(c);
                backslashes = 0;
            }
            // Trailing backslashes are doubled so they do not escape the closing quote, so C:\dir\
            // becomes "C:\dir\\".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }
    }
}
