/*
 * Declares a container interface and a string-keyed trie interface built on it.
 */
namespace TernaryTrie
{
    public interface IContainer<T>
    {
        void MakeEmpty();
        bool Empty();
        int Size();
    }

    public interface ITrie<T> : IContainer<T>
    {
        bool Insert(string key, T value);
        T Value(string key);
    }
}
