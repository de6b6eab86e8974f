// Stands in for NHunspell's Hunspell class (NHunspell wraps native Windows DLLs and is not served).
// Working replacement: hands on to WeCantSpell.Hunspell, a managed Hunspell.
using System;
using System.Collections.Generic;
using System.Linq;
using WeCantSpell.Hunspell;

namespace NHunspell
{
    public class Hunspell : IDisposable
    {
        WordList words;

        /// <summary>Loads a dictionary from its .aff and .dic files.</summary>
        public Hunspell(string affFile, string dictFile)
        {
            if (affFile == null) throw new ArgumentNullException(nameof(affFile));
            if (dictFile == null) throw new ArgumentNullException(nameof(dictFile));
            words = WordList.CreateFromFiles(dictFile, affFile);
        }

        /// <summary>True when the word is spelt correctly.</summary>
        public bool Spell(string word)
        {
            return Words.Check(word);
        }

        /// <summary>Suggested corrections, best first.</summary>
        public List<string> Suggest(string word)
        {
            return Words.Suggest(word).ToList();
        }

        public void Dispose()
        {
            words = null;
        }

        WordList Words => words ?? throw new ObjectDisposedException(nameof(Hunspell));
    }
}
