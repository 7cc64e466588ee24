/*
 * Holds an artifact level requirement and two requests, one for pieces and one for experience,
 * each a fixed array of three item counts.
 */
using System;
public class ArtiFactConsumpTionStruct : ViSealedData
{
    public Int32 NeedArtiFactLevel;
    public RequestRes ArtiFactPiecesRequest = new RequestRes();
    public RequestRes ArtiFactExpRequest = new RequestRes();

    public class RequestRes
    {
        public ViStaticArray<NeedItmeNode> NeedItemNums = new ViStaticArray<NeedItmeNode>(3);
    }

    public struct NeedItmeNode
    {
        public int Count;
    }
}
