/*
 * Stores string keys with values in a ternary search tree, where each node holds one character,
 * low and high children for smaller and larger characters at the same position, and a middle child
 * for the next position. Insert, Value and Contains follow a single path down from the root.
 * Print, PartialMatch and Autocomplete visit every node and build each word from the middle links
 * they pass through. A node whose value equals default(T) marks that no word ends there, and size
 * counts only nodes that were given a non-default value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TernaryTrie
{
    internal class Trie<T> : ITrie<T>
    {
        /// <summary>
        /// One character of a key; value stays default(T) until a word ending at this node is
        /// inserted.
        /// </summary>
        private class Node
        {
            public char ch;
            public T value;

            public Node low;
            public Node middle;
            public Node high;

            public Node(char ch)
            {
                this.ch = ch;
                this.value = default(T);
                this.low = null;
                middle = null;
                high = null;
            }
        }

        /// <summary>
        /// Null when the trie is empty; size counts stored words, not nodes.
        /// </summary>
        private Node root;
        private int size;

        public Trie()
        {
            MakeEmpty();
        }

        public bool Insert(string key, T value)
        {
            return this.Insert(ref this.root, key, 0, value);
        }

        /// <summary>
        /// Descends by ref so that a null link is replaced in place by a new node. For example,
        /// after bag is stored, inserting bat follows b and a down middle links, finds 't' greater
        /// than 'g', and creates 't' as the high child of 'g'. An empty key throws
        /// IndexOutOfRangeException at key[0].
        /// </summary>
        private bool Insert(ref Node p, string key, int i, T value)
        {
            if (p == null)
            {
                p = new Node(key[i]);
            }

            if (key[i] < p.ch)
            {
                return this.Insert(ref p.low, key, i, value);
            }
            else if (key[i] > p.ch)
            {
                return this.Insert(ref p.high, key, i, value);
            }
            else
            {
                // The last character matched, so the word ends at p.
                if (i + 1 == key.Length)
                {
                    // A stored value equal to default(T) marks "no word ends here", so such a
                    // value can never be told apart from absence, and inserting it returns false and
                    // leaves the node empty without counting it. A duplicate key returns false and
                    // keeps the old value.
                    if (!Equals(p.value, default(T)) || Equals(value, default(T)))
                    {
                        return false;
                    }
                    p.value = value;
                    ++size;
                    return true;
                }
                else
                {
                    return this.Insert(ref p.middle, key, i + 1, value);
                }
            }
        }

        /// <summary>
        /// Walks the same path as Insert without creating nodes. A missing key, a key stored only
        /// as a prefix, and a key stored with default(T) all return default(T).
        /// </summary>
        public T Value(string key)
        {
            int i = 0;
            Node current = root;

            while (current != null)
            {
                if (key[i] < current.ch)
                {
                    current = current.low;
                }
                else if (key[i] > current.ch)
                {
                    current = current.high;
                }
                else
                {
                    // The index is advanced before the test, so the node matching the last
                    // character is the one returned.
                    if (++i == key.Length)
                    {
                        return current.value;
                    }

                    current = current.middle;
                }
            }

            return default(T);
        }

        public bool Contains(string key)
        {
            int i = 0;
            Node current = root;

            while (current != null)
            {
                if (key[i] < current.ch)
                {
                    current = current.low;
                }
                else if (key[i] > current.ch)
                {
                    current = current.high;
                }
                else
                {
                    if (++i == key.Length)
                    {
                        // A node reached only as a prefix of longer words, such as 'a' on the path
                        // to bag, holds default(T) and gives false.
                        return !Equals(current.value, default(T));
                    }

                    current = current.middle;
                }
            }

            return false;
        }

        public void MakeEmpty()
        {
            root = null;
            size = 0;
        }

        /// <summary>
        /// Checks the root rather than size, so nodes left behind by a rejected default-value
        /// insert make this false while Size is 0.
        /// </summary>
        public bool Empty()
        {
            return root == null;
        }

        public int Size()
        {
            return size;
        }

        public void Print()
        {
            Print(this.root, "");
        }

        /// <summary>
        /// In-order walk: the low subtree, then this node's word, then words continuing through
        /// middle, then the high subtree. Output is therefore in ascending character order, with
        /// each word before its extensions, such as bag before bagel.
        /// </summary>
        private void Print(Node p, string key)
        {
            if (p != null)
            {
                Print(p.low, key);

                if (!Equals(p.value, default(T)))
                {
                    Console.WriteLine(key + p.ch + " " + p.value);
                }

                Print(p.middle, key + p.ch);

                Print(p.high, key);
            }
        }

        public List<string> PartialMatch(string pattern)
        {
            // Only the pattern is lowercased; stored keys are compared as inserted.
            pattern = pattern.ToLower();

            List<int> wildIndexes = new List<int>();
            for (int i = 0; i < pattern.Length; i++)
            {
                if (pattern[i].Equals('.'))
                {
                    wildIndexes.Add(i);
                }
            }
            // Reversed so removal runs from the highest index down, because removing a lower index
            // first would shift the later ones. For "..." the indexes 2, 1, 0 reduce "abc" to an
            // empty string, which matches the empty patternNoWild.
            wildIndexes.Reverse();

            string patternNoWild = pattern.Replace(".", "");

            List<string> keysList = new List<string>();

            PartialMatch(root, "", pattern, patternNoWild, wildIndexes, keysList);

            return keysList;
        }

        private static void PartialMatch(Node p, string key, string pattern, string patternNoWild,
                                        List<int> wildIndexes, List<string> keysList)
        {
            if (p != null)
            {
                string fullKeyString = key + p.ch;

                PartialMatch(p.low, key, pattern, patternNoWild, wildIndexes, keysList);

                // Only words of exactly the pattern's length are tested, yet the recursion still
                // visits every node in the tree.
                if (fullKeyString.Length == pattern.Length)
                {
                    foreach (var x in wildIndexes)
                    {
                        // For "ba." and the word bat, index 2 is removed to give "ba", which
                        // starts with "ba", so bat is added.
                        fullKeyString = fullKeyString.Remove(x, 1);
                    }

                    if (!Equals(p.value, default(T))
                        && fullKeyString.StartsWith(patternNoWild))
                    {
                        // The word is rebuilt here because fullKeyString has had its wildcard
                        // positions removed.
                        keysList.Add(key + p.ch);
                    }
                }

                PartialMatch(p.middle, key + p.ch, pattern,
                             patternNoWild, wildIndexes, keysList);

                PartialMatch(p.high, key, pattern, patternNoWild,
                             wildIndexes, keysList);
            }
        }

        public List<string> Autocomplete(string prefix)
        {
            // As in PartialMatch, only the prefix is lowercased.
            prefix = prefix.ToLower();

            List<string> keysList = new List<string>();

            Autocomplete(root, "", prefix, keysList);

            return keysList;
        }

        /// <summary>
        /// Visits every node with no pruning by prefix, and adds words in the same sorted order
        /// that Print uses.
        /// </summary>
        private static void Autocomplete(Node p, string key, string prefix, List<string> keysList)
        {
            if (p != null)
            {
                Autocomplete(p.low, key, prefix, keysList);

                // key holds the characters above this node, so the whole word is key + p.ch.
                if (!Equals(p.value, default(T)) && (key + p.ch).StartsWith(prefix))
                {
                    keysList.Add(key + p.ch);
                }

                // Only the middle link extends key by p.ch; low and high children replace p.ch at
                // the same position, so they keep key.
                Autocomplete(p.middle, key + p.ch, prefix, keysList);

                Autocomplete(p.high, key, prefix, keysList);
            }
        }
    }
}
