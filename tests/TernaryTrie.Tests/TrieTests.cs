/*
 * Tests a generic trie through its public calls only, and every test builds a fresh instance, so
 * no state passes between tests. Print is checked by capturing Console output, and the other tests
 * assert what the trie's methods return.
 */
using System;
using System.IO;
using Xunit;

namespace TernaryTrie.Tests
{
    public class TrieTests
    {
        // The six words that Program.Main inserts, in its order.
        private static Trie<int> DemoTrie()
        {
            Trie<int> trie = new Trie<int>();
            trie.Insert("bag", 10);
            trie.Insert("bat", 20);
            trie.Insert("cab", 70);
            trie.Insert("bagel", 30);
            trie.Insert("beet", 40);
            trie.Insert("abc", 60);
            return trie;
        }

        [Fact]
        public void PrintListsTheDemoWordsInOrder()
        {
            TextWriter old = Console.Out;
            StringWriter writer = new StringWriter();
            // Print writes to Console, so its output goes to a StringWriter; the finally block
            // puts back the old writer even if Print throws.
            Console.SetOut(writer);
            try
            {
                DemoTrie().Print();
            }
            finally
            {
                Console.SetOut(old);
            }

            // RemoveEmptyEntries drops the empty piece after the last newline, so only the word
            // lines are left.
            string[] lines = writer.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
            // The expected order is alphabetical, not insertion order, and each line is the key, a
            // space, then the value.
            Assert.Equal(new[] { "abc 60", "bag 10", "bagel 30", "bat 20", "beet 40", "cab 70" }, lines);
        }

        [Fact]
        public void InsertCountsNewKeysAndKeepsTheOldValueOfAStoredKey()
        {
            Trie<int> trie = new Trie<int>();

            Assert.True(trie.Insert("car", 1));
            Assert.Equal(1, trie.Size());

            // Inserting a key again returns false, keeps the first value 1 and leaves Size
            // unchanged.
            Assert.False(trie.Insert("car", 2));
            Assert.Equal(1, trie.Value("car"));
            Assert.Equal(1, trie.Size());

            // A reference type's default value is null.
            Trie<string> names = new Trie<string>();
            Assert.True(names.Insert("car", "red"));
            Assert.False(names.Insert("car", "blue"));
            Assert.Equal("red", names.Value("car"));
            Assert.False(names.Contains("ca"));
        }

        [Fact]
        public void MakeEmptyClearsTheWordsAndTheCount()
        {
            Trie<int> trie = DemoTrie();

            trie.MakeEmpty();

            Assert.True(trie.Empty());
            Assert.Equal(0, trie.Size());
            Assert.False(trie.Contains("bag"));
            Assert.True(trie.Insert("bag", 10));
            Assert.Equal(1, trie.Size());
        }

        [Fact]
        public void ValueAndContainsFindOnlyStoredKeys()
        {
            Trie<int> trie = DemoTrie();

            Assert.Equal(30, trie.Value("bagel"));
            Assert.True(trie.Contains("bagel"));

            // "ba" lies on the path to "bag" but was never stored, so Value gives int's default 0.
            Assert.Equal(0, trie.Value("ba"));
            Assert.False(trie.Contains("ba"));

            Assert.Equal(0, trie.Value("dog"));
            Assert.False(trie.Contains("dog"));
        }

        [Fact]
        public void PartialMatchTakesOneCharacterForEachDot()
        {
            Trie<int> trie = DemoTrie();

            // Capital letters in the pattern still match lowercase keys; "..." matches only
            // three-letter words, so "bagel" and "beet" are left out.
            Assert.Equal(new[] { "bag", "bat" }, trie.PartialMatch("Ba."));
            Assert.Equal(new[] { "abc", "bag", "bat", "cab" }, trie.PartialMatch("..."));

            trie.Insert("bad", -5);
            Assert.Equal(new[] { "bad", "bag", "bat" }, trie.PartialMatch("ba."));
        }

        [Fact]
        public void AutocompleteListsTheWordsThatBeginWithThePrefix()
        {
            Trie<int> trie = DemoTrie();

            Assert.Equal(new[] { "bag", "bagel", "bat", "beet" }, trie.Autocomplete("B"));
            Assert.Equal(new[] { "beet" }, trie.Autocomplete("Be"));
            // A prefix that is itself a stored word is listed first, before its longer words.
            Assert.Equal(new[] { "bag", "bagel" }, trie.Autocomplete("Bag"));

            trie.Insert("bad", -5);
            Assert.Equal(new[] { "bad", "bag", "bagel", "bat" }, trie.Autocomplete("ba"));
        }
    }
}
