/*
 * Fills a Trie<int> with six lowercase words, prints all of them, then prints the results of two
 * wildcard matches and two prefix searches.
 */
using System;

namespace TernaryTrie
{
    internal class Program
    {
        static void Main(string[] args)
        {
            Trie<int> testTrie = new Trie<int>();

            // "bag" goes in before "bagel", so "bagel" extends the same node chain and only adds
            // nodes for its last two letters.
            testTrie.Insert("bag", 10);
            testTrie.Insert("bat", 20);
            testTrie.Insert("cab", 70);
            testTrie.Insert("bagel", 30);
            testTrie.Insert("beet", 40);
            testTrie.Insert("abc", 60);

            // Prints in sorted order: abc 60, bag 10, bagel 30, bat 20, beet 40, cab 70.
            testTrie.Print();

            Console.WriteLine("");
            Console.WriteLine("Partial Match (Ba.)");
            // The pattern is lowercased to "ba.", which gives bag and bat.
            var result = testTrie.PartialMatch("Ba.");
            foreach (var x in result)
            {
                Console.WriteLine(x);
            }

            Console.WriteLine("");
            Console.WriteLine("Partial Match (...)");
            // Three wildcards match every three-letter word: abc, bag, bat, cab.
            result = testTrie.PartialMatch("...");
            foreach (var x in result)
            {
                Console.WriteLine(x);
            }

            Console.WriteLine("");
            Console.WriteLine("Autocomplete (B)");
            // Gives bag, bagel, bat, beet.
            result = testTrie.Autocomplete("B");
            foreach (var x in result)
            {
                Console.WriteLine(x);
            }

            Console.WriteLine("");
            Console.WriteLine("Autocomplete (Be)");
            // Gives only beet.
            result = testTrie.Autocomplete("Be");
            foreach (var x in result)
            {
                Console.WriteLine(x);
            }

            Console.ReadKey();
        }
    }
}
