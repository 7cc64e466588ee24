/// <summary>
/// 屏蔽字表的设置：最长屏蔽字的长度(InvalidWordsCheckComp按长度分桶，不能小于任何一个词)
/// </summary>
public class FilterWord
{
    static FilterWord mInstace = null;

    public static FilterWord Instace
    {
        get
        {
            if (mInstace == null)
                mInstace = new FilterWord();
            return mInstace;
        }
    }

    /// <summary>
    /// The table is rescanned on every read. The result is the length, in UTF-16 characters, of the
    /// longest non-null Name, and an empty table gives 0.
    /// </summary>
    public int maxStringLength
    {
        get
        {
            int len = 0;
            foreach (FilterWordStruct word in ViSealedDB<FilterWordStruct>.Datas)
            {
                if (word.Name != null && word.Name.Length > len)
                    len = word.Name.Length;
            }
            return len;
        }
    }
}
