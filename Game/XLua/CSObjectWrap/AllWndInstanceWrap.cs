/*
 * Declares part of a partial class, adding only an empty public constructor.
 */
using XLua;

namespace XLua.CSObjectWrap
{
    public partial class AllWndInstanceWrap
    {
        public AllWndInstanceWrap() { }
    }
}
