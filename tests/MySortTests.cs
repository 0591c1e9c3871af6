/*
 * Runs both merge sorts on small inputs, each in its own folder. The output must match, the input
 * must stay unchanged, and the helper files must be gone.
 */
using System;
using System.IO;
using Xunit;

namespace Tests
{
    public class MySortTests
    {
        static readonly Action<string, string>[] Sorts = { mySort.mySort.directMerge, mySort.mySort.naturalMerge };

        [Theory]
        [InlineData("5\n-3\n5\n0\n-3\n12\n1", "-3\n-3\n0\n1\n5\n5\n12")]
        [InlineData("1\n2\n3\n4", "1\n2\n3\n4")]
        [InlineData("4 3\n2\n1", "1\n2\n3\n4")]
        [InlineData("42", "42")]
        [InlineData("", "")]
        public void BothSortsOrderTheNumbersThroughFilesAndLeaveOnlyTheOutput(string input, string expected)
        {
            foreach (var sort in Sorts)
            {
                string folder = ProgramRunner.NewFolder();
                string inputFile = Path.Combine(folder, "in.txt"), outputFile = Path.Combine(folder, "out.txt");
                File.WriteAllText(inputFile, input);
                sort(inputFile, outputFile);
                Assert.Equal(expected, File.ReadAllText(outputFile));
                Assert.Equal(input, File.ReadAllText(inputFile));
                // Only in.txt and out.txt may remain, which shows both helper files were erased.
                Assert.Equal(2, Directory.GetFiles(folder).Length);
            }
        }

        [Fact]
        public void ATrailingLineBreakIsAReadPastTheEndAndAMissingFileIsNotFound()
        {
            foreach (var sort in Sorts)
            {
                string folder = ProgramRunner.NewFolder();
                string inputFile = Path.Combine(folder, "in.txt"), outputFile = Path.Combine(folder, "out.txt");
                // With no input file, opening it for reading throws before any sorting starts.
                Assert.Throws<FileNotFoundException>(() => sort(inputFile, outputFile));
                File.WriteAllText(inputFile, "2\n1\n");
                // After the number 1 is read, the line break still counts as unread data. The next
                // read finds only white space and throws.
                Assert.Throws<IOException>(() => sort(inputFile, outputFile));
            }
        }
    }
}
