/*
 * Runs the lab9_v30 program on a small matrix and checks that it replaces each positive element by
 * the last element of its row. Also checks the messages it prints when an argument or the input
 * file is missing.
 */
using System.IO;
using Xunit;

namespace Tests
{
    public class Lab9Tests
    {
        [Fact]
        public void ReplacesPositiveElementsByTheLastOfTheirRow()
        {
            string folder = ProgramRunner.NewFolder();
            // The first two lines give 3 rows and 4 columns. In row 3 the last element is -1, so 7
            // and 0.5 become -1, while the zero, which is not positive, stays.
            File.WriteAllText(Path.Combine(folder, "in.txt"), "3\n4\n3 -1 0 5\n1.5 2 -3 4\n-2.25 7 0.5 -1\n");
            ProgramRunner.Run("lab9_v30", folder, "in.txt", "out.txt");
            Assert.Equal(
                "Array A (before):\n  3.00 -1.00  0.00  5.00\n  1.50  2.00 -3.00  4.00\n -2.25  7.00  0.50 -1.00\n\n\n" +
                "Array A (after):\n  5.00 -1.00  0.00  5.00\n  4.00  4.00 -3.00  4.00\n -2.25 -1.00 -1.00 -1.00\n\n\n",
                File.ReadAllText(Path.Combine(folder, "out.txt")));
        }

        [Fact]
        public void ReportsAMissingArgumentOrInputFile()
        {
            string folder = ProgramRunner.NewFolder();
            Assert.Equal("Недостаточно параметров!\n", ProgramRunner.Run("lab9_v30", folder, "in.txt"));
            Assert.Equal("Невозможно открыть файл 'in.txt' для чтения\n", ProgramRunner.Run("lab9_v30", folder, "in.txt", "out.txt"));
            // A missing input must stop the program before it creates the output file.
            Assert.False(File.Exists(Path.Combine(folder, "out.txt")));
        }
    }
}
