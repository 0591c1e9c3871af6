/*
 * Runs the Lab8 program in a fresh folder and checks its outputs and its log. The first test gives
 * it twelve inputs and expects both algorithms to sort every one, writing 24 files in total. The
 * second test gives it a single input and expects it to report the first missing file, keeping
 * what it logged before.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class Lab8Tests
    {
        static string NewRunFolder()
        {
            string folder = ProgramRunner.NewFolder();
            // The program is expected to read from FilesToSort and write into SortedFiles under
            // its working folder.
            Directory.CreateDirectory(Path.Combine(folder, "FilesToSort"));
            Directory.CreateDirectory(Path.Combine(folder, "SortedFiles"));
            return folder;
        }

        [Fact]
        public void SortsEveryTestFileWithBothAlgorithmsAndLogsEachTime()
        {
            string folder = NewRunFolder();
            var numbers = new Dictionary<string, int[]>();
            foreach (string order in new[] { "Forward", "Backward", "Random" })
                foreach (int size in new[] { 1000, 5000, 10000, 20000 })
                {
                    string name = order + "Integers" + size + ".txt";
                    int k = numbers.Count;
                    // Only five numbers are written, whatever size the name suggests, so the
                    // program runs fast. For the third file, k is 2, which gives 2, -2, 7, 2, 1,
                    // expected back as -2, 1, 2, 2, 7.
                    numbers[name] = new[] { k, -k, 7, k, 3 - k };
                    File.WriteAllText(Path.Combine(folder, "FilesToSort", name), string.Join("\n", numbers[name]));
                }

            ProgramRunner.Run("Lab8", folder);

            string log = "";
            foreach (string algorithm in new[] { "directMerge", "naturalMerge" })
            {
                foreach (string name in numbers.Keys)
                {
                    string sorted = File.ReadAllText(Path.Combine(folder, "SortedFiles", algorithm + " " + name));
                    Assert.Equal(string.Join("\n", numbers[name].OrderBy(n => n)), sorted);
                    // Each log entry is the output's name, then a time shaped like two digits, a
                    // dot and three digits, then a blank line.
                    log += Regex.Escape(algorithm + " " + name) + "\n\\d\\d\\.\\d\\d\\d\n\n";
                }
                // A line of 52 hash signs closes each algorithm's block of twelve entries.
                log += "#{52}\n";
            }
            Assert.Equal(24, Directory.GetFiles(Path.Combine(folder, "SortedFiles")).Length);
            Assert.Matches("^" + log + "$", File.ReadAllText(Path.Combine(folder, "sort.log")));
        }

        [Fact]
        public void ReportsAMissingTestFileAndKeepsTheTimesLoggedBeforeIt()
        {
            string folder = NewRunFolder();
            File.WriteAllText(Path.Combine(folder, "FilesToSort", "ForwardIntegers1000.txt"), "2\n1");
            // Only ForwardIntegers1000.txt exists, so the second file tried is missing and the
            // program prints its file-error text.
            Assert.Equal(Lab8.Lab8.FILE_EXCEPTION + "\n", ProgramRunner.Run("Lab8", folder));
            Assert.Matches("^directMerge ForwardIntegers1000\\.txt\n\\d\\d\\.\\d\\d\\d\n\n$", File.ReadAllText(Path.Combine(folder, "sort.log")));
        }
    }
}
