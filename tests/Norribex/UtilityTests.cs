/*
 * Pins the behaviour of small helpers: identifier checks, repetition and null handling for
 * strings, separators, parents and directory work for paths, integer and float arithmetic, signal
 * wave shapes and array helpers. File work stays inside a fresh temporary folder.
 */
using System.IO;
using System.Linq;
using Norribex;
using Xunit;

namespace Tests
{
    public class UtilityTests
    {
        [Fact]
        public void StringUtil_IdentityRules()
        {
            Assert.True("_a1".IsIdentity());
            Assert.False("1a".IsIdentity());
            // A non-ASCII letter is rejected, and null gives false rather than an exception.
            Assert.False("é".IsIdentity());
            Assert.False(((string)null).IsIdentity());
            Assert.Equal("", 'x'.Repeat(0));
            Assert.Equal("abab", "ab".Repeat(2));
            Assert.Equal("", ((string)null).EmptyIfNullString());
        }

        [Fact]
        public void PathUtil_SeparatorsParentsAndDirectories()
        {
            // Backslashes become slashes and a slash is added at the end, while an empty string
            // stays empty. AppendSlash checks only for a trailing forward slash, so "a\" still
            // gains one.
            Assert.Equal("a/b/", @"a\b".SeperatorToSlashAndAppend());
            Assert.Equal("", "".SeperatorToSlashAndAppend());
            Assert.Equal("a\\/", PathUtil.AppendSlash("a\\"));
            Assert.Equal("a/b", PathUtil.GetParentPath("a/b/c"));
            // A path with no separator is returned unchanged as its own parent.
            Assert.Equal("a", PathUtil.GetParentPath("a"));

            var root = Path.Combine(Path.GetTempPath(), "pathutil-" + System.Guid.NewGuid().ToString("N"));
            // The last segment is treated as a file name, so only the x/y folders are created.
            PathUtil.MakeAllDirectory(Path.Combine(root, "x", "y", "file.txt"));
            Assert.True(Directory.Exists(Path.Combine(root, "x", "y")));
            File.WriteAllText(Path.Combine(root, "x", "y", "file.txt"), "1");
            // With false the root is kept but emptied; with true the root itself is removed as
            // well.
            root.DeleteDirectoryAndAllContents(false);
            Assert.True(Directory.Exists(root));
            Assert.Empty(Directory.GetFileSystemEntries(root));
            root.DeleteDirectoryAndAllContents(true);
            Assert.False(Directory.Exists(root));
        }

        [Fact]
        public void Mathy_DivisionFoldingAndRounding()
        {
            // DivCeling rounds up: 7/3 is 2.33, which gives 3, while the exact 6/3 stays 2 and 0
            // stays 0.
            Assert.Equal(3, Mathy.DivCeling(7, 3));
            Assert.Equal(2, Mathy.DivCeling(6, 3));
            Assert.Equal(0u, Mathy.DivCeling(0u, 3u));
            // FoldValue wraps a negative value into the range: -1 with 5 gives 4, and -0.5 with 2
            // gives 1.5.
            Assert.Equal(4, Mathy.FoldValue(-1, 5));
            Assert.Equal(1.5f, Mathy.FoldValue(-0.5f, 2f));
            Assert.Equal(1.23f, 1.2345f.Round(2), 4);
            // IsSame compares with a tolerance, so the rounding error in 0.1 + 0.2 still matches
            // 0.3.
            Assert.True(Mathy.IsSame(0.1f + 0.2f, 0.3f));
        }

        [Fact]
        public void SignalWave_ShapesInvertAndAbsolute()
        {
            Assert.Equal(0f, new SignalWave(SignalWave.SignalType.Sine, 2f, 1f, 0f).Evaluate(0.25f), 4);
            var saw = new SignalWave(SignalWave.SignalType.Sawtooth);
            // The default sawtooth rises as twice the phase and then wraps: 0.49 gives 0.98, and
            // 0.5 drops to -1.
            Assert.Equal(0.98f, saw.Evaluate(0.49f), 4);
            Assert.Equal(-1f, saw.Evaluate(0.5f), 4);
            // The expected 1 fits a triangle peak of 1 at a quarter period, negated by Invert and
            // then raised by Constant 2.
            var triangle = new SignalWave(SignalWave.SignalType.Triangle) { Invert = true, Constant = 2f };
            Assert.Equal(1f, triangle.Evaluate(0.25f), 4);
            var square = new SignalWave(SignalWave.SignalType.Square) { Absolute = true, Amplitude = 3f };
            // Whatever the sign of the amplitude-3 square at 0.75 of its period, Absolute reports
            // 3.
            Assert.Equal(3f, square.Evaluate(0.75f), 4);
        }

        [Fact]
        public void Enumerably_MakeRemoveAndNulls()
        {
            // Make treats a null array as empty and appends the given values. RemoveAt with an
            // out-of-range index returns the input unchanged.
            Assert.Equal(new[] { 1 }, Enumerably.Make(1, (int[])null));
            Assert.Equal(new[] { 1, 2, 3 }, new[] { 1 }.Make(2, 3));
            Assert.Equal(new[] { 2 }, ((int[])null).Make(2));
            Assert.Equal(new[] { "a", "c" }, new[] { "a", "b", "c" }.RemoveAt(1));
            Assert.Equal(new[] { "a" }, new[] { "a" }.RemoveAt(-1));
            Assert.True(((int[])null).IsNullOrEmpty());
            Assert.Empty(((int[])null).EmptyIfNull());
            Assert.Equal(1, new[] { 5, 6 }.IndexOfFirst(v => v == 6));
        }
    }
}
