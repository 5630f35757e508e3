/*
 * Checks VelleZo's string tokenizer, replace, directory copy and default mailer lookup. The mailer
 * case writes its own registry values and removes them afterwards.
 */
using System.IO;
using Microsoft.Win32;
using VelleZo;
using Xunit;

namespace MyEyePoint.Tests
{
    public class VelleZoTests
    {
        static void AssertTokens(string str, string kugiri, params string[] tokenPreNext)
        {
            StrToken token = new StrToken(str);
            // Expectations come in triples: the token, then PreStr and NextStr, which are the
            // delimiters before and after it. After the last triple, GetNext must return null.
            for (int i = 0; i < tokenPreNext.Length; i += 3)
            {
                Assert.Equal(tokenPreNext[i], token.GetNext(kugiri));
                Assert.Equal(tokenPreNext[i + 1], token.PreStr);
                Assert.Equal(tokenPreNext[i + 2], token.NextStr);
            }
            Assert.Null(token.GetNext(kugiri));
        }

        [Fact]
        public void StrToken_SamplesAndLeadingDelimiter()
        {
            // The first token has PreStr "" and the last has NextStr ""; in between, each NextStr
            // becomes the next token's PreStr.
            AssertTokens("太郎てひとしてはなこてよしお", "て",
                "太郎", "", "て", "ひとし", "て", "て", "はなこ", "て", "て", "よしお", "て", "");
            // Each character of ".," acts as a delimiter on its own.
            AssertTokens("太郎,ひとし.はなこ,よしお", ".,",
                "太郎", "", ",", "ひとし", ",", ".", "はなこ", ".", ",", "よしお", ",", "");
            // A leading delimiter yields an empty first token.
            AssertTokens("てa", "て", "", "", "て", "a", "て", "");
        }

        [Fact]
        public void Replace_ToContainingFrom_IsNotReplacedAgain()
        {
            // The inserted "XX" is not scanned again, so each original X doubles once.
            Assert.Equal("aXXbXX", BritetorFunc.Replace("aXbX", "X", "XX"));
        }

        [Fact]
        public void CopyDirectory_NestedTreeOverExistingFile()
        {
            string src = MyEyePointTests.NewFolder();
            string dest = MyEyePointTests.NewFolder();
            Directory.CreateDirectory(Path.Combine(src, "sub", "subsub"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "new");
            File.WriteAllText(Path.Combine(src, "sub", "subsub", "b.txt"), "b");
            File.WriteAllText(Path.Combine(dest, "a.txt"), "old");

            // The existing a.txt is overwritten, and subsub is created inside dest.
            BritetorFunc.CopyDirectory(src, dest);

            Assert.Equal("new", File.ReadAllText(Path.Combine(dest, "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(dest, "sub", "subsub", "b.txt")));
        }

        [Fact]
        public void GetDefaultMailerExePath_QuotedUnquotedEmpty()
        {
            const string command = "SOFTWARE\\Clients\\mail\\VelleZoTestMailer";
            RegistryKey user = Registry.CurrentUser.CreateSubKey("SoftWare\\Clients\\mail");
            RegistryKey machine = Registry.LocalMachine.CreateSubKey(command + "\\shell\\open\\command");
            try
            {
                // The client name has spaces around it and the key path is spelled "SoftWare"; the
                // lookup still succeeds only if the name is trimmed, and registry key names ignore
                // case.
                user.SetValue(string.Empty, " VelleZoTestMailer ");
                machine.SetValue(string.Empty, "\"C:\\Mail App\\mail.exe\" /m \"%1\"");
                // A quoted command gives the path inside the quotes with its spaces kept, an
                // unquoted one gives its first word after leading spaces, and an empty one gives
                // "".
                Assert.Equal("C:\\Mail App\\mail.exe", BritetorFunc.GetDefaultMailerExePath());
                machine.SetValue(string.Empty, " /usr/bin/mailer -m %1");
                Assert.Equal("/usr/bin/mailer", BritetorFunc.GetDefaultMailerExePath());
                machine.SetValue(string.Empty, "");
                Assert.Equal("", BritetorFunc.GetDefaultMailerExePath());
            }
            finally
            {
                user.DeleteValue(string.Empty);
                Registry.LocalMachine.DeleteSubKeyTree(command);
            }
        }
    }
}
