/*
 * Shared helpers, plus checks of CData's tick count and option file and of CHanyou's file and
 * string helpers. The assembly attribute runs all tests one after another, so tests that share
 * CData's static settings, the clipboard and the pointer never run at once.
 */
using System.IO;
using System.Threading;
using MyEyePoint;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyEyePoint.Tests
{
    public class MyEyePointTests
    {
        public static string NewFolder()
        {
            // A random name under the temp folder gives each caller its own empty folder.
            string dir = Path.Combine(Path.GetTempPath(), "MyEyePointTests", Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void GetTickCount_IsZeroAtFirstThenGrows()
        {
            Assert.Equal(0, CData.GetTickCount);
            Thread.Sleep(50);
            Assert.InRange(CData.GetTickCount, 40, 5000);
        }

        [Fact]
        public void Hanyou_DeleteFolder_SameFileName_ByteCount()
        {
            string dir = NewFolder();
            Directory.CreateDirectory(Path.Combine(dir, "a", "b"));
            File.WriteAllText(Path.Combine(dir, "a", "b", "f.txt"), "x");
            File.WriteAllText(Path.Combine(dir, "g.txt"), "x");
            Assert.True(CHanyou.DeleteFolder(dir));
            Assert.False(Directory.Exists(dir));
            // Deleting a folder that no longer exists still returns true.
            Assert.True(CHanyou.DeleteFolder(dir));

            // Names compare without regard to case but as whole strings, so an extension that only
            // begins the same way differs.
            Assert.True(CHanyou.isSameFileName("C:\\Pic\\A.png", "c:\\pic\\a.PNG"));
            Assert.False(CHanyou.isSameFileName("a.png", "a.png2"));
            Assert.False(CHanyou.isSameFileName("a.png", "b.png"));

            // 'a' counts as 1 byte and 'あ' as 2.
            Assert.Equal(3, CHanyou.GetStrByteCount("aあ"));
        }

        [Fact]
        public void OptionFile_WriteReadBack_KeepsHandAddedKey()
        {
            string fnm = Path.Combine(NewFolder(), "設定.mep");
            CData.TraceControlFormX = 11;
            CData.TraceControlFormY = 22;
            CData.TraceTime = 7;
            CData.TraceEye = false;
            CData.TraceMouse = false;
            CData.WriteOptionFile(fnm);
            // A key added by hand, which the program does not use, must survive the next write.
            File.AppendAllText(fnm, "Other=1\n");
            CData.WriteOptionFile(fnm);

            // Setting other values before the read shows that the asserted values come from the
            // file.
            CData.TraceControlFormX = CData.TraceControlFormY = CData.TraceTime = 0;
            CData.TraceEye = CData.TraceMouse = true;
            CData.ReadOptionFile(fnm);
            Assert.Equal(11, CData.TraceControlFormX);
            Assert.Equal(22, CData.TraceControlFormY);
            Assert.Equal(7, CData.TraceTime);
            Assert.False(CData.TraceEye);
            Assert.False(CData.TraceMouse);
            Assert.Contains("Other=1", File.ReadAllLines(fnm));
        }

        [Fact]
        public void OptionFile_MissingFileOrBadValue_GivesDefaults()
        {
            string dir = NewFolder();
            CData.TraceTime = 7;
            CData.TraceEye = false;
            // The values set just before are replaced by the defaults, not kept.
            CData.ReadOptionFile(Path.Combine(dir, "none.mep"));
            Assert.Equal(80, CData.TraceControlFormX);
            Assert.Equal(2, CData.TraceTime);
            Assert.True(CData.TraceEye);

            string fnm = Path.Combine(dir, "bad.mep");
            // "abc" is not an int and "yes" is not a bool, so both give defaults, while "False"
            // parses.
            File.WriteAllLines(fnm, new[] { "TraceTime=abc", "TraceEye=yes", "TraceMouse=False" });
            CData.ReadOptionFile(fnm);
            Assert.Equal(2, CData.TraceTime);
            Assert.True(CData.TraceEye);
            Assert.False(CData.TraceMouse);
        }
    }
}
