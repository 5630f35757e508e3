/*
 * Runs VelleZo's helpers on six arguments. It prints the tokens of args[0], split on the
 * characters of args[1], with the delimiters around each token, then args[0] with args[2] replaced
 * by args[3], then the copy of folder args[4] made in args[5], and last the default mailer path
 * and the quote character.
 */
using System;
using System.IO;
using VelleZo;

namespace VelleZoExample {

    /// <summary>
    /// VelleZoExample text delimiters from to sourceFolder destFolder
    /// </summary>
    class Program {
        static void Main(string[] args) {
            StrToken token = new StrToken(args[0]);
            string s;
            while( (s = token.GetNext(args[1])) != null ) {
                Console.WriteLine("token [" + s + "] PreStr [" + token.PreStr + "] NextStr [" + token.NextStr + "]");
            }

            Console.WriteLine("Replace: " + BritetorFunc.Replace(args[0], args[2], args[3]));

            BritetorFunc.CopyDirectory(args[4], args[5]);
            foreach( string f in Directory.GetFileSystemEntries(args[5], "*", SearchOption.AllDirectories) ) {
                Console.WriteLine("copied: " + f);
            }

            Console.WriteLine("mailer: " + BritetorFunc.GetDefaultMailerExePath());
            Console.WriteLine("quote: " + SpecialChara.SingleQuote);
        }
    }
}
