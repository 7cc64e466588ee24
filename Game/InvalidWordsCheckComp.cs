/*
 * Detects or replaces listed words in text. At each position it tries substrings from one
 * character up to the longest registered length, and looks each one up in a dictionary chosen by
 * that length. SetMaxLen must run first to create one dictionary per length from 0 to the maximum;
 * AddWord then fills them, and Filter or IsFiltered scan input against them. WordsCheckInstance
 * holds one shared instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InvalidWordsCheckComp
{
    private List<Dictionary<string, string>> _dictionaryList = new List<Dictionary<string, string>>();

    public InvalidWordsCheckComp()
    {

    }

    public void AddWord(string src, string dest)
    {
        int len = src.Length;
        // The word's length is the list index, so a word longer than the value given to SetMaxLen
        // throws ArgumentOutOfRangeException. A word that is already present keeps its first
        // replacement.
        Dictionary<string, string> dict = _dictionaryList[len];
        if (!dict.ContainsKey(src))
        {
            dict.Add(src, dest);
        }
    }

    public void SetMaxLen(int len)
    {
        _dictionaryList.Capacity = len + 1;
        for (int i = 0; i < len + 1; ++i)
        {
            _dictionaryList.Add(new Dictionary<string, string>());
        }
    }

    public bool GetCanAdd()
    {
        // Capacity stays 0 only until SetMaxLen runs, so true means the dictionaries have not been
        // built yet.
        if (_dictionaryList.Capacity == 0)
            return true;
        return false;
    }

    /// <summary>
    /// 避免过滤出的词被再次过滤
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public string Filter(string value)
    {
        int end = value.Length;
        for (int i = 0; i < end; ++i)
        {
            // j is the exclusive end index. With max length 3 (Count 4), i = 2 and a 10-character
            // string, j = min(5, 10) = 5, so len runs 3 to 5 and substrings of length 1 to 3 are
            // tried, shortest first.
            for (int j = Math.Min(i + _dictionaryList.Count - 1, end), len = i + 1; len <= j; ++len)
            {
                String working = value.Substring(i, len - i);
                string resultStr;
                if (Filter(working, out resultStr))
                {
                    // Replace swaps every occurrence in the whole string. i then jumps to the last
                    // replaced character, so the loop's ++i resumes right after the replacement.
                    value = value.Replace(working, resultStr);
                    i = i + resultStr.Length - 1;
                    end = value.Length;
                    break;
                }
            }
        }
        return value;
    }

    public bool IsFiltered(string value)
    {
        int end = value.Length;
        for (int i = 0; i < end; ++i)
        {
            for (int j = Math.Min(i + _dictionaryList.Count - 1, end), len = i + 1; len <= j; ++len)
            {
                String working = value.Substring(i, len - i);
                string resultStr;
                if (Filter(working, out resultStr))
                {
                    return true;
                }
            }
        }
        return false;
    }

    private bool Filter(string src,out string dest)
    {
        int len = src.Length;
        if(_dictionaryList[len].TryGetValue(src, out dest))
        {
            return true;
        }

        return false;
    }
}


public static class WordsCheckInstance
{
    private static InvalidWordsCheckComp _instance = new InvalidWordsCheckComp();
    public static InvalidWordsCheckComp Instance { get { return _instance; } }
}
